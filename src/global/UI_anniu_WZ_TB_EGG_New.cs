/*
 * Component for "anniu_WZ_TB_EGG_New" that binds two images: m_title at child 0 and m_icon2 at
 * child 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_EGG_New : GComponent
	{
		public const string URL = "ui://2ubyok8os82jums";

		public GImage m_title;
		public GImage m_icon2;

		public UI_anniu_WZ_TB_EGG_New()
		{
		}

		public static UI_anniu_WZ_TB_EGG_New CreateInstance()
		{
			return (UI_anniu_WZ_TB_EGG_New)UIPackage.CreateObject("global", "anniu_WZ_TB_EGG_New");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 1 is skipped, so m_icon2 depends on a third child existing and being an image.
			m_title = (GImage)GetChildAt(0);
			m_icon2 = (GImage)GetChildAt(2);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
