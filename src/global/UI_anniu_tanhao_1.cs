/*
 * Component for "anniu_tanhao_1" whose only binding is its first transition, t_huangdong; it
 * caches no children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_tanhao_1 : GComponent
	{
		public const string URL = "ui://2ubyok8okczr82";

		public Transition t_huangdong;

		public UI_anniu_tanhao_1()
		{
		}

		public static UI_anniu_tanhao_1 CreateInstance()
		{
			return (UI_anniu_tanhao_1)UIPackage.CreateObject("global", "anniu_tanhao_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Whichever transition comes first in the package item becomes t_huangdong, so
			// reordering transitions changes this binding.
			t_huangdong = GetTransitionAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
