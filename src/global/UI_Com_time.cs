/*
 * Component for "Com_time" that caches only its text field at child index 1 and leaves child 0
 * unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Com_time : GComponent
	{
		public const string URL = "ui://2ubyok8ojyo4ac";

		public GTextField m_title;

		public UI_Com_time()
		{
		}

		public static UI_Com_time CreateInstance()
		{
			return (UI_Com_time)UIPackage.CreateObject("global", "Com_time");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This must come before the lookup below, which needs the children that base
			// construction creates.
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
