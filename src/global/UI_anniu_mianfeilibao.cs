/*
 * Component for "anniu_mianfeilibao" that caches its first child as the text field m_title;
 * nothing else is bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_mianfeilibao : GComponent
	{
		public const string URL = "ui://2ubyok8o7qc1fu";

		public GTextField m_title;

		public UI_anniu_mianfeilibao()
		{
		}

		public static UI_anniu_mianfeilibao CreateInstance()
		{
			return (UI_anniu_mianfeilibao)UIPackage.CreateObject("global", "anniu_mianfeilibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The text field must remain the first child; any other type at index 0 makes this
			// cast throw.
			m_title = (GTextField)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
