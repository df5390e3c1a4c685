/*
 * GLabel subclass for "anniu_mianfeishiwan_1" that keeps typed references to a loader at child 0
 * and a text field at child 1, alongside the label behaviour it inherits.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_anniu_mianfeishiwan_1 : GLabel
	{
		public const string URL = "ui://2ubyok8oaa6ug6";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_mianfeishiwan_1()
		{
		}

		public static UI_anniu_mianfeishiwan_1 CreateInstance()
		{
			return (UI_anniu_mianfeishiwan_1)UIPackage.CreateObject("global", "anniu_mianfeishiwan_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both casts rely on the child order in the package item, and a type mismatch at
			// either index throws.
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
