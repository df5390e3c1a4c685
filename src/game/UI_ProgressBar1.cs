/*
 * Extends GProgressBar for the "ProgressBar1" item, so base.ConstructFromXML runs the progress
 * bar's own setup before the two children below are bound to fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://8y1sjbkpeju961";
		
		public GImage m_33;
		public GGraph m_bar_v;


		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("game", "ProgressBar1");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			m_33 = (GImage)GetChildAt(0);
			// Child 1 is a GGraph rather than an image, so the fill here is drawn as a graph
			// shape.
			m_bar_v = (GGraph)GetChildAt(1);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
