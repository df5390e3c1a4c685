/*
 * Component for "anniu_WZ_TB_xiao" that binds a loader at child 0 and two text fields, m_title at
 * child 1 and m_dakai at child 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_WZ_TB_xiao : GComponent
	{
		public const string URL = "ui://2ubyok8obvqq42";

		public GLoader m_icon;
		public GTextField m_title;
		public GTextField m_dakai;

		public UI_anniu_WZ_TB_xiao()
		{
		}

		public static UI_anniu_WZ_TB_xiao CreateInstance()
		{
			return (UI_anniu_WZ_TB_xiao)UIPackage.CreateObject("global", "anniu_WZ_TB_xiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// All three indices are contiguous from 0, so inserting a child before them in the
			// package shifts every binding.
			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
			m_dakai = (GTextField)GetChildAt(2);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
