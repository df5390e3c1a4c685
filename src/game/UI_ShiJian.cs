/*
 * Typed wrapper for the "ShiJian" item of the "game" package with no child fields:
 * ConstructFromXML only builds the children, and Dispose unregisters from NotificationCenter
 * first.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_ShiJian: GComponent
	{
		public const string URL = "ui://8y1sjbkpocfr5h";

		public UI_ShiJian()
		{
		}

		public static UI_ShiJian CreateInstance()
		{
			return (UI_ShiJian)UIPackage.CreateObject("game", "ShiJian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
