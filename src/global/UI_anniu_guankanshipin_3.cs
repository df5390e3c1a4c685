/*
 * Component for "anniu_guankanshipin_3" that binds an image at child 0 and a nested
 * UI_anniu_guankanshipin_a at child 1. Its title, loader and count fields are reached through
 * m_con.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_3 : GComponent
	{
		public const string URL = "ui://2ubyok8omwxa92";

		public GImage m_anniu_huanganniu;
		public UI_anniu_guankanshipin_a m_con;

		public UI_anniu_guankanshipin_3()
		{
		}

		public static UI_anniu_guankanshipin_3 CreateInstance()
		{
			return (UI_anniu_guankanshipin_3)UIPackage.CreateObject("global", "anniu_guankanshipin_3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_anniu_huanganniu = (GImage)GetChildAt(0);
			// The cast succeeds only if child 1 was created as UI_anniu_guankanshipin_a; otherwise
			// it throws InvalidCastException.
			m_con = (UI_anniu_guankanshipin_a)GetChildAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
