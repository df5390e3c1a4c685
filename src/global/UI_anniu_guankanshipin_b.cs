/*
 * Component for "anniu_guankanshipin_b" whose single binding is the text field at child 0, stored
 * as m_title.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_b : GComponent
	{
		public const string URL = "ui://2ubyok8oqbe4gc";

		public GTextField m_title;

		public UI_anniu_guankanshipin_b()
		{
		}

		public static UI_anniu_guankanshipin_b CreateInstance()
		{
			return (UI_anniu_guankanshipin_b)UIPackage.CreateObject("global", "anniu_guankanshipin_b");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This throws InvalidCastException if child 0 is not a text field; the field stays
			// null on an unconstructed instance.
			m_title = (GTextField)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
