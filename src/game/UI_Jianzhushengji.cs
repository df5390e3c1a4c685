/*
 * Wraps the "Jianzhushengji" component and binds nine children, indices 2 through 10, to typed
 * fields: three buttons of global-namespace types, four text fields and two groups. Every field
 * stays null until ConstructFromXML has run after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Jianzhushengji : GComponent
	{
		public const string URL = "ui://8y1sjbkpm3mvf5";
		
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GTextField m_Txt_biaoti;
		public GTextField m_Txt_shuoming1;
		public @global.UI_Btn_goumai_Jianzhu m_Btn_shengji1;
		public GGroup m_niudan;
		public GTextField m_Txt_biaoti2;
		public GTextField m_Txt_shuoming12;
		public @global.UI_Btn_goumai_Jianzhu m_Btn_shengji2;
		public GGroup m_jianzhu;


		public static UI_Jianzhushengji CreateInstance()
		{
			return (UI_Jianzhushengji)UIPackage.CreateObject("game", "Jianzhushengji");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Children 0 and 1 are left unbound, and binding starts at index 2. Inserting or
			// reordering children in the package shifts every index used here.
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(2);
			m_Txt_biaoti = (GTextField)GetChildAt(3);
			m_Txt_shuoming1 = (GTextField)GetChildAt(4);
			// m_Btn_shengji1 and m_Btn_shengji2 share one type, so if indices 5 and 9 were
			// exchanged, no cast would fail and the two fields would silently point at each
			// other's buttons.
			m_Btn_shengji1 = (@global.UI_Btn_goumai_Jianzhu)GetChildAt(5);
			m_niudan = (GGroup)GetChildAt(6);
			m_Txt_biaoti2 = (GTextField)GetChildAt(7);
			m_Txt_shuoming12 = (GTextField)GetChildAt(8);
			m_Btn_shengji2 = (@global.UI_Btn_goumai_Jianzhu)GetChildAt(9);
			// Index 10 is the highest one read, so the component needs at least eleven children.
			m_jianzhu = (GGroup)GetChildAt(10);			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
