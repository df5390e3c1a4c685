/*
 * Label subclass for "Com_wenzi" that keeps its first child as a typed text field, m_title, in
 * addition to the behaviour inherited from GLabel.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Com_wenzi : GLabel
	{
		public const string URL = "ui://2ubyok8owr0e9d";

		public GTextField m_title;

		public UI_Com_wenzi()
		{
		}

		public static UI_Com_wenzi CreateInstance()
		{
			return (UI_Com_wenzi)UIPackage.CreateObject("global", "Com_wenzi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Throws InvalidCastException if child 0 is not a text field.
			m_title = (GTextField)GetChildAt(0);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
