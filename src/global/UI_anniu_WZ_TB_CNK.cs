/*
 * Component for "anniu_WZ_TB_CNK" that binds two images, m_icon at child 0 and m_title at child 1,
 * even though the names match the loader and text fields elsewhere.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_CNK : GComponent
	{
		public const string URL = "ui://2ubyok8os82jumq";

		public GImage m_icon;
		public GImage m_title;

		public UI_anniu_WZ_TB_CNK()
		{
		}

		public static UI_anniu_WZ_TB_CNK CreateInstance()
		{
			return (UI_anniu_WZ_TB_CNK)UIPackage.CreateObject("global", "anniu_WZ_TB_CNK");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both children are cast to GImage, unlike the loader-and-text variants; a different
			// child type at either index throws.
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
