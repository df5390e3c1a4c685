/*
 * Wraps the "NotUI" component, binding children 2 through 6. Their positions and types are the
 * same as the first five fields of UI_Jianzhushengji: a global button, two text fields and two
 * UI_Btn_goumai_Jianzhu buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_NotUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpvzdsf8";
		
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GTextField m_Txt_biaoti;
		public GTextField m_Txt_shuoming1;
		public @global.UI_Btn_goumai_Jianzhu m_Btn_shengji1;
		public @global.UI_Btn_goumai_Jianzhu m_Btn_shengji2;


		public static UI_NotUI CreateInstance()
		{
			return (UI_NotUI)UIPackage.CreateObject("game", "NotUI");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Children 0 and 1 are left unbound, and index 6 is the highest one read.
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(2);
			m_Txt_biaoti = (GTextField)GetChildAt(3);
			m_Txt_shuoming1 = (GTextField)GetChildAt(4);
			// The two buttons share a type, so if indices 5 and 6 were exchanged, neither cast
			// would fail and the fields would be silently swapped.
			m_Btn_shengji1 = (@global.UI_Btn_goumai_Jianzhu)GetChildAt(5);
			m_Btn_shengji2 = (@global.UI_Btn_goumai_Jianzhu)GetChildAt(6);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
