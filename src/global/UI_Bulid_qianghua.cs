/*
 * Component for "Bulid_qianghua" that pairs a loader at child 0 with a text field at child 1; both
 * fields stay null before ConstructFromXML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Bulid_qianghua : GComponent
	{
		public const string URL = "ui://2ubyok8ohmbl68";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_Bulid_qianghua()
		{
		}

		public static UI_Bulid_qianghua CreateInstance()
		{
			return (UI_Bulid_qianghua)UIPackage.CreateObject("global", "Bulid_qianghua");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction must run first, because it creates the children that the index
			// lookups below read.
			base.ConstructFromXML(xml);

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
