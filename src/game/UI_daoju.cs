/*
 * Typed wrapper for the "daoju" item of the "game" package, exposing a loader and three
 * transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_daoju: GComponent
	{
		public const string URL = "ui://8y1sjbkpfm5c6i";

		public GLoader m_icon;
		public Transition t_Ani_rad;
		public Transition t_Ani_white;
		public Transition t_Ani_smallToScale;

		public UI_daoju()
		{
		}

		public static UI_daoju CreateInstance()
		{
			return (UI_daoju)UIPackage.CreateObject("game", "daoju");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			// The three transitions are taken in order from indexes 0 to 2; the loader above is
			// child 0.
			t_Ani_rad = GetTransitionAt(0);
			t_Ani_white = GetTransitionAt(1);
			t_Ani_smallToScale = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
