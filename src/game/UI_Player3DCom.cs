/*
 * Wraps the "Player3DCom" component and binds its single GGraph child for callers to use as a
 * holder. On Dispose it calls NotificationCenter before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Player3DCom : GComponent
	{
		public const string URL = "ui://8y1sjbkpd9yc65";
		
		public GGraph m_role;


		public static UI_Player3DCom CreateInstance()
		{
			return (UI_Player3DCom)UIPackage.CreateObject("game", "Player3DCom");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 must be a GGraph, or the cast throws InvalidCastException.
			m_role = (GGraph)GetChildAt(0);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
