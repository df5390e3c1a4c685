/*
 * Wraps the "RenWu_2" component, which UI_MeiRiRenWu holds as child 3. It binds only its first
 * child, a GList.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_RenWu_2 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65v";
		
		public GList m_List_jiangli;


		public static UI_RenWu_2 CreateInstance()
		{
			return (UI_RenWu_2)UIPackage.CreateObject("game", "RenWu_2");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Only index 0 is read, so any other children remain reachable just through the
			// GComponent API.
			m_List_jiangli = (GList)GetChildAt(0);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
