/*
 * Wraps the "Jiesuojianzhu" component, exposing its UI_Lock_jianzhu child and two transitions. The
 * inner UI_Lock_jianzhu wrapper binds its own six children when FairyGUI builds it as that type.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Jiesuojianzhu : GComponent
	{
		public const string URL = "ui://8y1sjbkpyw87dp";
		
		public UI_Lock_jianzhu m_Com_jianzhujiesuo;
		public Transition t_In;
		public Transition t_OUT;


		public static UI_Jiesuojianzhu CreateInstance()
		{
			return (UI_Jiesuojianzhu)UIPackage.CreateObject("game", "Jiesuojianzhu");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 is skipped, and child 1 must be a UI_Lock_jianzhu. Transition 0 is stored in
			// t_In, with a different casing from the t_IN fields used elsewhere.
			m_Com_jianzhujiesuo = (UI_Lock_jianzhu)GetChildAt(1);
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
