/*
 * Component for "anniu_WZ_TB_EGG" that binds a loader at child 0 and a text field at child 1; the
 * fields stay null until ConstructFromXML finishes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_EGG : GComponent
	{
		public const string URL = "ui://2ubyok8ogvkg7v";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_TB_EGG()
		{
		}

		public static UI_anniu_WZ_TB_EGG CreateInstance()
		{
			return (UI_anniu_WZ_TB_EGG)UIPackage.CreateObject("global", "anniu_WZ_TB_EGG");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The indices follow the child order in the package item, so editing that order breaks
			// these bindings.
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
