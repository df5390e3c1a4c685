/*
 * Binds the "TreasureChest" item of the "game" package to typed fields. It covers the header,
 * images, several buttons, three UI_Baoxianxiang_icon slots, two time text fields with their
 * groups, a list and three transitions. ConstructFromXML first lets the base class create the
 * children, then casts each needed one by its display-list index. Dispose calls RemoveObserver on
 * the default NotificationCenter before the base class disposes the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_TreasureChest : GComponent
	{
		public const string URL = "ui://8y1sjbkprylx3j";

		public @global.UI_dingbu m_ding;
		public GGraph m_teach_keep;
		public GImage m_tanchuang_lv;
		public GImage m_tangchuang_lan;
		public @global.UI_Btn_HS_DAN_2 m_Btn_normal_free;
		public @global.UI_Btn_HS_DAN_2 m_Btn_liidakai;
		public UI_Btn_xiaohao m_Btn_normal_buy;
		public UI_Baoxianxiang_icon m_Com_dabaoxiang;
		public UI_Btn_buyJinGui m_Btn_BuyJingui;
		public GGraph m_G_BoxOpen;
		public GImage m_tubiaokuang1;
		public GImage m_tubiaokuang2;
		public GImage m_tubiaokuang3;
		public GTextField m_Text_normalTime;
		public GGroup m_shijian_normal;
		public GList m_List_xiaobaoxiang;
		public GGroup m_normalBox;
		public @global.UI_Btn_HS_DAN_2 m_Btn_liidakai1;
		public UI_Baoxianxiang_icon m_Com_mianfei;
		public GTextField m_Text_freeTime;
		public GGroup m_shijian_free;
		public @global.UI_BJ_guang m_guang2;
		public @global.UI_Btn_HS_TB_WZ_xiao m_Btn_xiaohaodakai;
		public UI_Baoxianxiang_icon m_Com_mianfei1;
		public Transition t_Teach_Instant_Open;
		public Transition t_Teach_lijidakai_shake;
		public Transition t_Teach_normal_free_shake;

		public UI_TreasureChest()
		{
		}

		public static UI_TreasureChest CreateInstance()
		{
			return (UI_TreasureChest)UIPackage.CreateObject("game", "TreasureChest");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes 0, 5, 15, 20, 21, 23, 25 and 28 to 30 get no field. Every cast below depends
			// on the editor keeping this exact child order; a reorder throws InvalidCastException
			// or binds the wrong child.
			m_ding = (@global.UI_dingbu)GetChildAt(1);
			m_teach_keep = (GGraph)GetChildAt(2);
			m_tanchuang_lv = (GImage)GetChildAt(3);
			m_tangchuang_lan = (GImage)GetChildAt(4);
			m_Btn_normal_free = (@global.UI_Btn_HS_DAN_2)GetChildAt(6);
			m_Btn_liidakai = (@global.UI_Btn_HS_DAN_2)GetChildAt(7);
			m_Btn_normal_buy = (UI_Btn_xiaohao)GetChildAt(8);
			// This slot, m_Com_mianfei and m_Com_mianfei1 share the type UI_Baoxianxiang_icon, so
			// each one is told apart only by its index: 9, 24 or 33.
			m_Com_dabaoxiang = (UI_Baoxianxiang_icon)GetChildAt(9);
			m_Btn_BuyJingui = (UI_Btn_buyJinGui)GetChildAt(10);
			m_G_BoxOpen = (GGraph)GetChildAt(11);
			m_tubiaokuang1 = (GImage)GetChildAt(12);
			m_tubiaokuang2 = (GImage)GetChildAt(13);
			m_tubiaokuang3 = (GImage)GetChildAt(14);
			m_Text_normalTime = (GTextField)GetChildAt(16);
			m_shijian_normal = (GGroup)GetChildAt(17);
			m_List_xiaobaoxiang = (GList)GetChildAt(18);
			m_normalBox = (GGroup)GetChildAt(19);
			// This is the fourth field typed UI_Btn_HS_DAN_2, together with the ones at indexes 6
			// and 7.
			m_Btn_liidakai1 = (@global.UI_Btn_HS_DAN_2)GetChildAt(22);
			m_Com_mianfei = (UI_Baoxianxiang_icon)GetChildAt(24);
			m_Text_freeTime = (GTextField)GetChildAt(26);
			m_shijian_free = (GGroup)GetChildAt(27);
			m_guang2 = (@global.UI_BJ_guang)GetChildAt(31);
			m_Btn_xiaohaodakai = (@global.UI_Btn_HS_TB_WZ_xiao)GetChildAt(32);
			m_Com_mianfei1 = (UI_Baoxianxiang_icon)GetChildAt(33);
			// The three transitions are taken by index 0 to 2, in the order they are declared in
			// the component.
			t_Teach_Instant_Open = GetTransitionAt(0);
			t_Teach_lijidakai_shake = GetTransitionAt(1);
			t_Teach_normal_free_shake = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
