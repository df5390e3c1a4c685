/*
 * Wraps the "MeiRiRenWu" component, binding three task sub-panels and two transitions. The
 * UI_RenWu_1, UI_RenWu_2 and UI_RenWu_3 wrappers each bind their own children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_MeiRiRenWu : GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5e";
		
		public UI_RenWu_1 m_Renwu_1;
		public UI_RenWu_3 m_Renwu_3;
		public UI_RenWu_2 m_Renwu_2;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_MeiRiRenWu CreateInstance()
		{
			return (UI_MeiRiRenWu)UIPackage.CreateObject("game", "MeiRiRenWu");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The numeric suffixes do not follow child order: child 2 is UI_RenWu_3 and child 3 is
			// UI_RenWu_2. Matching them by suffix would make the casts throw.
			m_Renwu_1 = (UI_RenWu_1)GetChildAt(1);
			m_Renwu_3 = (UI_RenWu_3)GetChildAt(2);
			m_Renwu_2 = (UI_RenWu_2)GetChildAt(3);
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
