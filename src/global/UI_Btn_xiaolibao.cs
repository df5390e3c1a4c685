/*
 * Button view for "Btn_xiaolibao". It fetches a controller, an image, a text field and four
 * transitions by position from the hierarchy the package builds. Every field stays null until
 * ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Btn_xiaolibao : GButton
	{
		public const string URL = "ui://2ubyok8oyw879z";

		public Controller c_button;
		public GImage m_anniu_1;
		public GTextField m_value;
		public Transition t_toSmall;
		public Transition t_toNormal;
		public Transition t_zhankai;
		public Transition t_xiaoshi;

		public UI_Btn_xiaolibao()
		{
		}

		public static UI_Btn_xiaolibao CreateInstance()
		{
			return (UI_Btn_xiaolibao)UIPackage.CreateObject("global", "Btn_xiaolibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			// Child 1 is skipped, so the text field must stay the third child.
			m_value = (GTextField)GetChildAt(2);
			// Transitions bind by their order in the package item: toSmall is 0, toNormal 1,
			// zhankai 2 and xiaoshi 3.
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
			t_zhankai = GetTransitionAt(2);
			t_xiaoshi = GetTransitionAt(3);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
