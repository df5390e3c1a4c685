/*
 * Wraps the "Lock_jianzhu" component, which UI_Jiesuojianzhu holds as child 1. It binds children 0
 * through 5 with no gaps, including three components of the distinct types UI_Com_jianzhujiesuo_1,
 * _2 and _3.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Lock_jianzhu : GComponent
	{
		public const string URL = "ui://8y1sjbkpyw87cp";
		
		public GTextField m_Txt_mess;
		public UI_Com_jianzhujiesuo_1 m_Com_lock;
		public UI_Com_jianzhujiesuo_2 m_Com_lock_2;
		public UI_Com_jianzhujiesuo_3 m_Com_lock_3;
		public @global.UI_Btn_HS_DAN m_Btn_bulid;
		public GTextField m_Txt_name;


		/// <summary>
		/// The result of CreateObject is cast directly, and a null result stays null through the
		/// cast.
		/// </summary>
		public static UI_Lock_jianzhu CreateInstance()
		{
			return (UI_Lock_jianzhu)UIPackage.CreateObject("game", "Lock_jianzhu");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			m_Txt_mess = (GTextField)GetChildAt(0);
			// Each of these three slots has its own type, so children 1, 2 and 3 must appear in
			// exactly this order, or a cast throws.
			m_Com_lock = (UI_Com_jianzhujiesuo_1)GetChildAt(1);
			m_Com_lock_2 = (UI_Com_jianzhujiesuo_2)GetChildAt(2);
			m_Com_lock_3 = (UI_Com_jianzhujiesuo_3)GetChildAt(3);
			m_Btn_bulid = (@global.UI_Btn_HS_DAN)GetChildAt(4);
			m_Txt_name = (GTextField)GetChildAt(5);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
