/*
 * Button view for "Button_Watch". It binds a background image, a nested UI_Com_wenzi, a text field
 * and two transitions by position. The nested label is typed, so callers can reach its m_title
 * through m_com_wenzi.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Button_Watch : GButton
	{
		public const string URL = "ui://2ubyok8owr0e9b";

		public Controller c_button;
		public GImage m_background;
		public UI_Com_wenzi m_com_wenzi;
		public GTextField m_chance;
		public Transition t_toSmall;
		public Transition t_toNormal;

		public UI_Button_Watch()
		{
		}

		public static UI_Button_Watch CreateInstance()
		{
			return (UI_Button_Watch)UIPackage.CreateObject("global", "Button_Watch");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_background = (GImage)GetChildAt(0);
			// The cast succeeds only if child 1 was created as UI_Com_wenzi; otherwise it throws
			// InvalidCastException.
			m_com_wenzi = (UI_Com_wenzi)GetChildAt(1);
			m_chance = (GTextField)GetChildAt(2);
			// Transition 0 becomes toSmall and transition 1 becomes toNormal, following their
			// order in the package item.
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
