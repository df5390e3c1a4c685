/*
 * Typed wrapper for the "XiaolibaoUI" item of the "game" package, exposing a UI_xiaolibao child
 * and the two transitions t_In and t_OUT.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_XiaolibaoUI: GComponent
	{
		public const string URL = "ui://8y1sjbkpyw87dq";

		public UI_xiaolibao m_Com_jianzhujiesuo;
		public Transition t_In;
		public Transition t_OUT;

		public UI_XiaolibaoUI()
		{
		}

		public static UI_XiaolibaoUI CreateInstance()
		{
			return (UI_XiaolibaoUI)UIPackage.CreateObject("game", "XiaolibaoUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Com_jianzhujiesuo = (UI_xiaolibao)GetChildAt(1);
			// The two transitions are read from indexes 0 and 1, so t_In must stay first in the
			// editor.
			t_In = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
