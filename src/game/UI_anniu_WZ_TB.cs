/*
 * Typed wrapper for the "anniu_WZ_TB" item of the "game" package with the same loader and text
 * field layout as UI_anniu_BUY_JG_WZ_TB.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_anniu_WZ_TB: GComponent
	{
		public const string URL = "ui://8y1sjbkprylx59";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_TB()
		{
		}

		public static UI_anniu_WZ_TB CreateInstance()
		{
			return (UI_anniu_WZ_TB)UIPackage.CreateObject("game", "anniu_WZ_TB");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The loader is child 0 and the text field is child 1; every child is bound.
			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
