/*
 * Wraps the "Jixuguankan_1" component. Its layout is the same as UI_Jixuguankan, but child 1 is
 * cast to UI_Kanguanggao instead of UI_KanShiPin.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Jixuguankan_1 : GComponent
	{
		public const string URL = "ui://8y1sjbkpmbzvumd";
		
		public UI_Kanguanggao m_Kanshipin;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_Jixuguankan_1 CreateInstance()
		{
			return (UI_Jixuguankan_1)UIPackage.CreateObject("game", "Jixuguankan_1");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The field keeps the name m_Kanshipin but has the type UI_Kanguanggao, so callers
			// reach a close button and a description text of different types here.
			m_Kanshipin = (UI_Kanguanggao)GetChildAt(1);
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
