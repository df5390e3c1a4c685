/*
 * Wraps the "JiangLi" component, exposing one UI_KanShiPin child and two transitions. Apart from
 * binding, the only behaviour is the NotificationCenter call that runs before base.Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_JiangLi : GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5c";
		
		public UI_KanShiPin m_Kanshipin;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_JiangLi CreateInstance()
		{
			return (UI_JiangLi)UIPackage.CreateObject("game", "JiangLi");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 gets no field. Only child 1 is bound, and it must be a UI_KanShiPin; the
			// field name does not match the type name.
			m_Kanshipin = (UI_KanShiPin)GetChildAt(1);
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
