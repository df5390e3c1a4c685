/*
 * Typed wrapper for the "daoju1" item of the "game" package that exposes one loader as m_icon.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_daoju1: GComponent
	{
		public const string URL = "ui://8y1sjbkpfm5c6j";

		public GLoader m_icon;

		public UI_daoju1()
		{
		}

		public static UI_daoju1 CreateInstance()
		{
			return (UI_daoju1)UIPackage.CreateObject("game", "daoju1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Unlike UI_daoju, the loader here is child 1; child 0 has no field.
			m_icon = (GLoader)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
