/*
 * Component for "anniu_guankanshipin_a" that binds a text field at child 0, a loader at child 4
 * and a text field at child 5. Children 1 to 3 are left unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_guankanshipin_a : GComponent
	{
		public const string URL = "ui://2ubyok8omwxa93";

		public GTextField m_title;
		public GLoader m_icon2;
		public GTextField m_num;

		public UI_anniu_guankanshipin_a()
		{
		}

		public static UI_anniu_guankanshipin_a CreateInstance()
		{
			return (UI_anniu_guankanshipin_a)UIPackage.CreateObject("global", "anniu_guankanshipin_a");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(0);
			// The gap from 1 to 3 means any child added, removed or reordered before index 4 moves
			// m_icon2 and m_num onto the wrong objects.
			m_icon2 = (GLoader)GetChildAt(4);
			m_num = (GTextField)GetChildAt(5);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
