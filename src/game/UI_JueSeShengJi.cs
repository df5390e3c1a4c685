/*
 * Wraps the "JueSeShengJi" component and binds eighteen of its children plus five transitions once
 * ConstructFromXML runs after base construction. The children are two lists, four groups, several
 * button types from the global namespace, a text field, an image and two wrappers from this
 * package. Children 0, 2, 7 and 17 get no field. All references come from fixed positions, so a
 * change to child order in the package must be reflected in every index here.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_JueSeShengJi : GComponent
	{
		public const string URL = "ui://8y1sjbkpxzq933";
		
		public GList m_List_players;
		public GList m_List;
		public GGroup m_liebiao_di;
		public UI_Btn_zuoyuu m_com_changeRole;
		public @global.UI_dingbu m_ding;
		public GTextField m_roleName;
		public GGroup m_feifeijiesuoTitle;
		public UI_AnimButtonCache m_BtnAnima;
		public @global.UI_Btn_HS_TB_WZ_xiao m_Btn_BuyPlayer;
		public @global.UI_Btn_HS_DAN_1 m_Btn_Select;
		public @global.UI_Btn_HS_DAN_1 m_Btn_HaveSelelct;
		public @global.UI_Btn_goumai_6 m_btn_feifeimanji;
		public GGroup m_heroHaveGroup;
		public @global.UI_Btn_tryplayer m_btnTry;
		public @global.UI_Btn_HS_DAN_5 m_btnTried;
		public @global.UI_Btn_goumai_5 m_btnTrying;
		public GGroup m_heroUnhaveGroup;
		public GImage m_erbeijingbi;
		public Transition t_IN;
		public Transition t_OUT;
		public Transition t_XIN;
		public Transition t_have;
		public Transition t_unhave;


		public static UI_JueSeShengJi CreateInstance()
		{
			return (UI_JueSeShengJi)UIPackage.CreateObject("game", "JueSeShengJi");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// Indices jump from 1 to 3, from 6 to 8 and from 16 to 18. The unbound children in
			// those gaps still count toward the positions.
			m_List_players = (GList)GetChildAt(1);
			m_List = (GList)GetChildAt(3);
			m_liebiao_di = (GGroup)GetChildAt(4);
			m_com_changeRole = (UI_Btn_zuoyuu)GetChildAt(5);
			m_ding = (@global.UI_dingbu)GetChildAt(6);
			m_roleName = (GTextField)GetChildAt(8);
			m_feifeijiesuoTitle = (GGroup)GetChildAt(9);
			m_BtnAnima = (UI_AnimButtonCache)GetChildAt(10);
			m_Btn_BuyPlayer = (@global.UI_Btn_HS_TB_WZ_xiao)GetChildAt(11);
			// m_Btn_Select and m_Btn_HaveSelelct share a type, so if indices 12 and 13 were
			// exchanged, neither cast would fail and the two buttons would be silently confused.
			m_Btn_Select = (@global.UI_Btn_HS_DAN_1)GetChildAt(12);
			m_Btn_HaveSelelct = (@global.UI_Btn_HS_DAN_1)GetChildAt(13);
			m_btn_feifeimanji = (@global.UI_Btn_goumai_6)GetChildAt(14);
			m_heroHaveGroup = (GGroup)GetChildAt(15);
			m_btnTry = (@global.UI_Btn_tryplayer)GetChildAt(16);
			m_btnTried = (@global.UI_Btn_HS_DAN_5)GetChildAt(18);
			m_btnTrying = (@global.UI_Btn_goumai_5)GetChildAt(19);
			m_heroUnhaveGroup = (GGroup)GetChildAt(20);
			m_erbeijingbi = (GImage)GetChildAt(21);
			// Transitions 0 through 4 are read in order, so the component must define at least
			// five transitions.
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_XIN = GetTransitionAt(2);
			t_have = GetTransitionAt(3);
			t_unhave = GetTransitionAt(4);			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
