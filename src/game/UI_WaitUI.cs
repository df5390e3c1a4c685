/*
 * Typed wrapper for the "WaitUI" item of the "game" package that exposes a single UI_juhua child
 * as m_comWaitIcon.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_WaitUI: GComponent
	{
		public const string URL = "ui://8y1sjbkppu0pa0";

		public @global.UI_juhua m_comWaitIcon;

		public UI_WaitUI()
		{
		}

		public static UI_WaitUI CreateInstance()
		{
			return (UI_WaitUI)UIPackage.CreateObject("game", "WaitUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The child at index 1 is the one bound; child 0 gets no field.
			m_comWaitIcon = (@global.UI_juhua)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
