/*
 * Wraps the "Mianfeijianzao" component, exposing a UI_Bulidguanggao child and two transitions
 * under the shared child-1 popup pattern.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Mianfeijianzao : GComponent
	{
		public const string URL = "ui://8y1sjbkps82junb";
		
		public UI_Bulidguanggao m_Kanshipin;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_Mianfeijianzao CreateInstance()
		{
			return (UI_Mianfeijianzao)UIPackage.CreateObject("game", "Mianfeijianzao");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The field is named m_Kanshipin, as in the other popups, but here it holds a
			// UI_Bulidguanggao.
			m_Kanshipin = (UI_Bulidguanggao)GetChildAt(1);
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
