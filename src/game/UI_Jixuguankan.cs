/*
 * Wraps the "Jixuguankan" component. It has the same child-1 UI_KanShiPin plus two-transition
 * layout as UI_JiangLi and differs only in the package item it creates.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Jixuguankan : GComponent
	{
		public const string URL = "ui://8y1sjbkpmbzvumb";
		
		public UI_KanShiPin m_Kanshipin;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_Jixuguankan CreateInstance()
		{
			return (UI_Jixuguankan)UIPackage.CreateObject("game", "Jixuguankan");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Only child 1 is bound, and the cast throws if that child is not a UI_KanShiPin.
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
