/*
 * Typed wrapper for the "duimianma" item of the "game" package, binding two text fields, a close
 * button, an exchange button and an input box component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_duimianma : GComponent
	{
		public const string URL = "ui://8y1sjbkpnz43ai";

		public GTextField m_Txt_mes;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GTextField m_Txt_title;
		public @global.UI_Btn_HS_DAN m_Btn_exchange;
		public @global.UI_BJ_shurukuang m_Com_shurukuang;

		public UI_duimianma()
		{
		}

		public static UI_duimianma CreateInstance()
		{
			return (UI_duimianma)UIPackage.CreateObject("game", "duimianma");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are unbound. The title text at index 4 comes after the message and
			// close button, so the field order here follows the display list, not the layout.
			m_Txt_mes = (GTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			m_Txt_title = (GTextField)GetChildAt(4);
			m_Btn_exchange = (@global.UI_Btn_HS_DAN)GetChildAt(5);
			m_Com_shurukuang = (@global.UI_BJ_shurukuang)GetChildAt(6);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
