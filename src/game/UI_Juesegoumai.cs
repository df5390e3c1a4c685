/*
 * Wraps the "Juesegoumai" component, exposing one UI_goumaijuese child and two transitions with
 * the same child-1 binding pattern as the other popup wrappers.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Juesegoumai : GComponent
	{
		public const string URL = "ui://8y1sjbkpera36s";
		
		public UI_goumaijuese m_Com_juesegoumai;
		public Transition t_In;
		public Transition t_OUT;


		public static UI_Juesegoumai CreateInstance()
		{
			return (UI_Juesegoumai)UIPackage.CreateObject("game", "Juesegoumai");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 is skipped, and the cast at child 1 throws if FairyGUI did not create it as
			// UI_goumaijuese.
			m_Com_juesegoumai = (UI_goumaijuese)GetChildAt(1);
			t_In = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
