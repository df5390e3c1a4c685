/*
 * Component for "anniu_guankanshipin_4" that binds an image, a loader and a text field at children
 * 0, 1 and 2. The fields are null until ConstructFromXML runs.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_4 : GComponent
	{
		public const string URL = "ui://2ubyok8omwxa95";

		public GImage m_anniu_huanganniu;
		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_guankanshipin_4()
		{
		}

		public static UI_anniu_guankanshipin_4 CreateInstance()
		{
			return (UI_anniu_guankanshipin_4)UIPackage.CreateObject("global", "anniu_guankanshipin_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_anniu_huanganniu = (GImage)GetChildAt(0);
			// The loader and text field follow the image, so adding a child at index 0 or 1 in the
			// package shifts both bindings.
			m_icon = (GLoader)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
