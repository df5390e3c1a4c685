/*
 * Component for "anniu_WZ_TB_Day" whose children 0 and 1 are both cast to GImage and stored as
 * m_icon and m_title.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_Day : GComponent
	{
		public const string URL = "ui://2ubyok8os82jumo";

		public GImage m_icon;
		public GImage m_title;

		public UI_anniu_WZ_TB_Day()
		{
		}

		public static UI_anniu_WZ_TB_Day CreateInstance()
		{
			return (UI_anniu_WZ_TB_Day)UIPackage.CreateObject("global", "anniu_WZ_TB_Day");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This only works while both of the first two children are images; a loader or text
			// field in either slot makes the cast throw.
			m_icon = (GImage)GetChildAt(0);
			m_title = (GImage)GetChildAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
