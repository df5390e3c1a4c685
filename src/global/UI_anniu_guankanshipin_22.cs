/*
 * Component for "anniu_guankanshipin_22" with the same shape as anniu_guankanshipin_2: a single
 * image at child 0 bound to m_anniu_huanganniu.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_22 : GComponent
	{
		public const string URL = "ui://2ubyok8ombzvgk";

		public GImage m_anniu_huanganniu;

		public UI_anniu_guankanshipin_22()
		{
		}

		public static UI_anniu_guankanshipin_22 CreateInstance()
		{
			return (UI_anniu_guankanshipin_22)UIPackage.CreateObject("global", "anniu_guankanshipin_22");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This class has its own package name and URL, so the two classes are not
			// interchangeable when casting CreateObject results.
			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
