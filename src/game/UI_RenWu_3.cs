/*
 * Wraps the "RenWu_3" component, which UI_MeiRiRenWu holds as child 2. It declares no child
 * fields, so ConstructFromXML only runs the base construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_RenWu_3 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65w";
		


		public static UI_RenWu_3 CreateInstance()
		{
			return (UI_RenWu_3)UIPackage.CreateObject("game", "RenWu_3");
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
