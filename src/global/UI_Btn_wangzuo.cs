/*
 * Button view for the "Btn_wangzuo" item in the "global" package; after construction it exposes
 * the item's first controller and its first child as an image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Btn_wangzuo : GButton
	{
		public const string URL = "ui://2ubyok8ow1o82k";

		public Controller c_button;
		public GImage m_Btn_zuo;

		public UI_Btn_wangzuo()
		{
		}

		public static UI_Btn_wangzuo CreateInstance()
		{
			// The cast is direct, so it throws if the package builds an object of another type for
			// this item.
			return (UI_Btn_wangzuo)UIPackage.CreateObject("global", "Btn_wangzuo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_Btn_zuo = (GImage)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
