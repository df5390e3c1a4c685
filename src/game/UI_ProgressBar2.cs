/*
 * Extends GProgressBar for the "ProgressBar2" item, binding only its image at child 1 after the
 * base progress-bar construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_ProgressBar2 : GProgressBar
	{
		public const string URL = "ui://8y1sjbkpyw87cz";
		
		public GImage m_bar;


		public static UI_ProgressBar2 CreateInstance()
		{
			return (UI_ProgressBar2)UIPackage.CreateObject("game", "ProgressBar2");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Child 0 is not bound, so ProgressBar2 needs at least two children.
			m_bar = (GImage)GetChildAt(1);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
