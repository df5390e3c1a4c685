/*
 * Component for "Com_Ripple" whose only binding is its first transition, t_click; no children are
 * cached.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Com_Ripple : GComponent
	{
		public const string URL = "ui://2ubyok8oxau1a3";

		public Transition t_click;

		public UI_Com_Ripple()
		{
		}

		public static UI_Com_Ripple CreateInstance()
		{
			return (UI_Com_Ripple)UIPackage.CreateObject("global", "Com_Ripple");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Whatever transition is first in the package item becomes t_click, so reordering the
			// transitions changes what plays.
			t_click = GetTransitionAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
