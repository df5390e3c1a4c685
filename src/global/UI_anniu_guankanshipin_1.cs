/*
 * Component for "anniu_guankanshipin_1" that binds a loader at child 0 and a text field at child
 * 1; CreateInstance returns it already built from the "global" package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_1 : GComponent
	{
		public const string URL = "ui://2ubyok8oeq7o4b";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_guankanshipin_1()
		{
		}

		public static UI_anniu_guankanshipin_1 CreateInstance()
		{
			return (UI_anniu_guankanshipin_1)UIPackage.CreateObject("global", "anniu_guankanshipin_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Base construction above must have run before this point, because the children these
			// lookups read do not exist until then.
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
