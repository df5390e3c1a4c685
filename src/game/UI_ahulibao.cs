/*
 * Binds the "ahulibao" item of the "game" package to typed fields. These cover two graphs, an
 * icon, three text fields, several buttons of different classes, a time component, two
 * UI_Com_shuxing children and two transitions. ConstructFromXML lets the base class build the
 * children first, then casts each needed one by its display-list index. Dispose calls
 * RemoveObserver on the default NotificationCenter before base disposal.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_ahulibao: GComponent
	{
		public const string URL = "ui://8y1sjbkpk4t1i3";

		public GGraph m_Com_modle_ahu;
		public GGraph m_Com_modle;
		public GImage m_iconName;
		public GTextField m_lb_tejia;
		public GTextField m_Text_tejia;
		public GTextField m_Text_yuanjia;
		public @global.UI_Btn_libaoyou m_Btn_you;
		public @global.UI_Btn_libaozuo m_Btn_zuo;
		public @global.UI_Btn_HS_DAN_llibao_1 m_Btn_dakai;
		public @global.UI_Com_time m_Com_time;
		public @global.UI_Btn_HS_DAN_llibao_2 m_Btn_guanbi;
		public UI_Com_shuxing_1 m_Com_shuxing_1;
		public UI_Com_shuxing_2 m_Com_shuxing_2;
		public @global.UI_Btn_guanbi m_Btn_iosGuanbi_2;
		public @global.UI_Btn_HS_DAN_1 m_;
		public UI_AnimButtonGift m_Btn_iosMianfei_1;
		public @global.UI_Btn_HS_DAN_5 m_Btn_iosMianfei_2;
		public Transition t_shuxing_in;
		public Transition t_double;

		public UI_ahulibao()
		{
		}

		public static UI_ahulibao CreateInstance()
		{
			return (UI_ahulibao)UIPackage.CreateObject("game", "ahulibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes 0 to 5, 8, 9 and 17 get no field. Each cast below depends on the editor
			// keeping this exact child order and these types.
			m_Com_modle_ahu = (GGraph)GetChildAt(6);
			m_Com_modle = (GGraph)GetChildAt(7);
			m_iconName = (GImage)GetChildAt(10);
			m_lb_tejia = (GTextField)GetChildAt(11);
			m_Text_tejia = (GTextField)GetChildAt(12);
			m_Text_yuanjia = (GTextField)GetChildAt(13);
			m_Btn_you = (@global.UI_Btn_libaoyou)GetChildAt(14);
			m_Btn_zuo = (@global.UI_Btn_libaozuo)GetChildAt(15);
			m_Btn_dakai = (@global.UI_Btn_HS_DAN_llibao_1)GetChildAt(16);
			m_Com_time = (@global.UI_Com_time)GetChildAt(18);
			m_Btn_guanbi = (@global.UI_Btn_HS_DAN_llibao_2)GetChildAt(19);
			m_Com_shuxing_1 = (UI_Com_shuxing_1)GetChildAt(20);
			m_Com_shuxing_2 = (UI_Com_shuxing_2)GetChildAt(21);
			m_Btn_iosGuanbi_2 = (@global.UI_Btn_guanbi)GetChildAt(22);
			// This field keeps the bare name m_ and is bound to child 23 like the others.
			m_ = (@global.UI_Btn_HS_DAN_1)GetChildAt(23);
			m_Btn_iosMianfei_1 = (UI_AnimButtonGift)GetChildAt(24);
			m_Btn_iosMianfei_2 = (@global.UI_Btn_HS_DAN_5)GetChildAt(25);
			// Transition 0 has no field, so the bound transitions start at index 1.
			t_shuxing_in = GetTransitionAt(1);
			t_double = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
