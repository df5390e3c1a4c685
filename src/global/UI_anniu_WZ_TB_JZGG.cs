/*
 * Component for "anniu_WZ_TB_JZGG" whose single binding is m_title, an image at child 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_JZGG : GComponent
	{
		public const string URL = "ui://2ubyok8os82jumu";

		public GImage m_title;

		public UI_anniu_WZ_TB_JZGG()
		{
		}

		public static UI_anniu_WZ_TB_JZGG CreateInstance()
		{
			return (UI_anniu_WZ_TB_JZGG)UIPackage.CreateObject("global", "anniu_WZ_TB_JZGG");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_title is typed as GImage, so it throws if child 0 becomes a text field or any
			// other type.
			m_title = (GImage)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
