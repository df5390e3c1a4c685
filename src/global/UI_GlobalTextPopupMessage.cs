/*
 * Component for "GlobalTextPopupMessage". It holds a nested UI_global_tanchuang at child index 1
 * and two transitions, t_IN and t_OUT. All three are fetched by position after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_GlobalTextPopupMessage : GComponent
	{
		public const string URL = "ui://2ubyok8oon394w";

		public UI_global_tanchuang m_shezhi;
		public Transition t_IN;
		public Transition t_OUT;

		public UI_GlobalTextPopupMessage()
		{
		}

		public static UI_GlobalTextPopupMessage CreateInstance()
		{
			return (UI_GlobalTextPopupMessage)UIPackage.CreateObject("global", "GlobalTextPopupMessage");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 stays unbound; the cast succeeds only if child 1 was created as
			// UI_global_tanchuang.
			m_shezhi = (UI_global_tanchuang)GetChildAt(1);
			// t_IN is transition 0 and t_OUT is transition 1.
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
