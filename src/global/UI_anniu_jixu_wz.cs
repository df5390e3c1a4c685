/*
 * Component for "anniu_jixu_wz" whose only binding is the image at child 0, kept as
 * m_anniu_huanganniu.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_jixu_wz : GComponent
	{
		public const string URL = "ui://2ubyok8ombzvgg";

		public GImage m_anniu_huanganniu;

		public UI_anniu_jixu_wz()
		{
		}

		public static UI_anniu_jixu_wz CreateInstance()
		{
			return (UI_anniu_jixu_wz)UIPackage.CreateObject("global", "anniu_jixu_wz");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This lookup needs the children that base construction creates, so it must stay after
			// base.ConstructFromXML.
			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
