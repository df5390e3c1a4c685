/*
 * Button view for "Btn_xiaofangkuai" in the "global" package; after construction it holds its
 * first controller and the loader found at child index 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Btn_xiaofangkuai : GButton
	{
		public const string URL = "ui://2ubyok8ow1o82d";

		public Controller c_button;
		public GLoader m_icon;

		public UI_Btn_xiaofangkuai()
		{
		}

		public static UI_Btn_xiaofangkuai CreateInstance()
		{
			return (UI_Btn_xiaofangkuai)UIPackage.CreateObject("global", "Btn_xiaofangkuai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Index 1, not 0: child 0 is left unbound, and reordering the item's children changes
			// which object this cast receives.
			m_icon = (GLoader)GetChildAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
