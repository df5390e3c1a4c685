/*
 * Wraps the "Lock_building" component, exposing its UI_Lock_build child and two transitions under
 * the same child-1 pattern as the other popup wrappers.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Lock_building : GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi73";
		
		public UI_Lock_build m_Com_lockbuild;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_Lock_building CreateInstance()
		{
			return (UI_Lock_building)UIPackage.CreateObject("game", "Lock_building");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 is skipped, and the cast at child 1 throws unless that child is a
			// UI_Lock_build.
			m_Com_lockbuild = (UI_Lock_build)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
