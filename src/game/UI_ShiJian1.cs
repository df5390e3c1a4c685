/*
 * Typed wrapper for the "ShiJian1" item of the "game" package with no child fields:
 * ConstructFromXML only builds the children, and Dispose unregisters from NotificationCenter
 * first.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_ShiJian1: GComponent
	{
		public const string URL = "ui://8y1sjbkpeegr7l";

		public UI_ShiJian1()
		{
		}

		public static UI_ShiJian1 CreateInstance()
		{
			return (UI_ShiJian1)UIPackage.CreateObject("game", "ShiJian1");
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
