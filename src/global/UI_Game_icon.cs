/*
 * Component for "Game_icon" that binds an image at child 0 and a loader at child 1; both fields
 * are null until ConstructFromXML runs.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Game_icon : GComponent
	{
		public const string URL = "ui://2ubyok8oocndg7";

		public GImage m_tubiaokuang;
		public GLoader m_icon;

		public UI_Game_icon()
		{
		}

		public static UI_Game_icon CreateInstance()
		{
			return (UI_Game_icon)UIPackage.CreateObject("global", "Game_icon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tubiaokuang = (GImage)GetChildAt(0);
			// Binding is by index, so swapping the two children in the package makes one of these
			// casts throw.
			m_icon = (GLoader)GetChildAt(1);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
