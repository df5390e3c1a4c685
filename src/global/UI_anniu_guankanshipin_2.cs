/*
 * Component for "anniu_guankanshipin_2" whose only binding is the image at child 0, stored as
 * m_anniu_huanganniu.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_2 : GComponent
	{
		public const string URL = "ui://2ubyok8oeq7o4c";

		public GImage m_anniu_huanganniu;

		public UI_anniu_guankanshipin_2()
		{
		}

		public static UI_anniu_guankanshipin_2 CreateInstance()
		{
			return (UI_anniu_guankanshipin_2)UIPackage.CreateObject("global", "anniu_guankanshipin_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The field stays null until this point; the cast throws if child 0 is not an image.
			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
