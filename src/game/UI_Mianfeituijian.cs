/*
 * Wraps the "Mianfeituijian" component, exposing its inner child and two transitions under the
 * same child-1 pattern as the other popup wrappers.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Mianfeituijian : GComponent
	{
		public const string URL = "ui://8y1sjbkpty2xbp";
		
		public UI_mianfeitujian m_mianfeituijian;
		public Transition t_IN;
		public Transition t_OUT;


		public static UI_Mianfeituijian CreateInstance()
		{
			return (UI_Mianfeituijian)UIPackage.CreateObject("game", "Mianfeituijian");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The child type UI_mianfeitujian differs from this class name in both case and
			// spelling, so the two must not be confused when editing the package.
			m_mianfeituijian = (UI_mianfeitujian)GetChildAt(1);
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
