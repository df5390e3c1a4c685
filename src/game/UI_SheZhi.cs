/*
 * Typed wrapper for the "SheZhi" item of the "game" package, which binds a rich text field, a
 * close button, a list, four same-typed buttons and one transition by index once the base class
 * has built the children.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_SheZhi: GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65r";

		public GRichTextField m_Txet;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GList m_list;
		public @global.UI_Btn_HS_DAN_2 m_Btn_kaifashang;
		public @global.UI_Btn_HS_DAN_2 m_Btn_bangzhuxinxi;
		public @global.UI_Btn_HS_DAN_2 m_Btn_DuiHuan;
		public @global.UI_Btn_HS_DAN_2 m_Btn_jump;
		public Transition t_Oppo;

		public UI_SheZhi()
		{
		}

		public static UI_SheZhi CreateInstance()
		{
			return (UI_SheZhi)UIPackage.CreateObject("game", "SheZhi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes 0 and 1 get no field. The four UI_Btn_HS_DAN_2 fields that follow can only
			// be told apart by the index each is bound to.
			m_Txet = (GRichTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			m_list = (GList)GetChildAt(4);
			m_Btn_kaifashang = (@global.UI_Btn_HS_DAN_2)GetChildAt(5);
			m_Btn_bangzhuxinxi = (@global.UI_Btn_HS_DAN_2)GetChildAt(6);
			m_Btn_DuiHuan = (@global.UI_Btn_HS_DAN_2)GetChildAt(7);
			m_Btn_jump = (@global.UI_Btn_HS_DAN_2)GetChildAt(8);
			// This is the component's only bound transition, and it is taken from index 0.
			t_Oppo = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
