/*
 * Typed wrapper for the "Tishiwenzi" item of the "game" package that exposes one child as m_com.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_Tishiwenzi: GComponent
	{
		public const string URL = "ui://8y1sjbkpkczr9u";

		public UI_tishi m_com;

		public UI_Tishiwenzi()
		{
		}

		public static UI_Tishiwenzi CreateInstance()
		{
			return (UI_Tishiwenzi)UIPackage.CreateObject("game", "Tishiwenzi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound, and the child at index 1 must be a UI_tishi or this cast
			// throws.
			m_com = (UI_tishi)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
