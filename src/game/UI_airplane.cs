/*
 * Typed wrapper for the "airplane" item of the "game" package that binds its first two children, a
 * UI_Com_plane_1 and a button.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_airplane: GComponent
	{
		public const string URL = "ui://8y1sjbkpn4dguly";

		public UI_Com_plane_1 m_tanchuang;
		public @global.UI_Btn_HS_DAN_2 m_Btn_back;

		public UI_airplane()
		{
		}

		public static UI_airplane CreateInstance()
		{
			return (UI_airplane)UIPackage.CreateObject("game", "airplane");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both children are taken by index 0 and 1, so swapping their order in the editor
			// makes these casts throw.
			m_tanchuang = (UI_Com_plane_1)GetChildAt(0);
			m_Btn_back = (@global.UI_Btn_HS_DAN_2)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
