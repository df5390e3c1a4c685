/*
 * Wraps the "RenWu_1" component, which UI_MeiRiRenWu holds as child 1. It binds two text fields, a
 * list and a global button.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_RenWu_1 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65u";
		
		public GTextField m_Text_taskName;
		public GList m_List_Prop;
		public GTextField m_Text_3;
		public @global.UI_Btn_guanbi m_Btn_Close;


		public static UI_RenWu_1 CreateInstance()
		{
			return (UI_RenWu_1)UIPackage.CreateObject("game", "RenWu_1");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Children 0 through 2 and child 5 are skipped, so the bound indices are 3, 4, 6 and
			// 7.
			m_Text_taskName = (GTextField)GetChildAt(3);
			m_List_Prop = (GList)GetChildAt(4);
			m_Text_3 = (GTextField)GetChildAt(6);
			m_Btn_Close = (@global.UI_Btn_guanbi)GetChildAt(7);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
