/*
 * Wraps the "NewitemsUI" component, binding a UI_xinwupin child, a GGraph child and two
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_NewitemsUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpxau1ds";
		
		public UI_xinwupin m_Com_jianzhujiesuo;
		public GGraph m_AnyClick;
		public Transition t_In;
		public Transition t_OUT;


		public static UI_NewitemsUI CreateInstance()
		{
			return (UI_NewitemsUI)UIPackage.CreateObject("game", "NewitemsUI");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The field name m_Com_jianzhujiesuo is shared with UI_Jiesuojianzhu but holds a
			// UI_xinwupin here, so the name does not imply the type.
			m_Com_jianzhujiesuo = (UI_xinwupin)GetChildAt(1);
			// The GGraph at child 2 is exposed as a separate object that callers can attach input
			// handlers to.
			m_AnyClick = (GGraph)GetChildAt(2);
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
