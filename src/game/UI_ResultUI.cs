/*
 * Binds a FairyGUI component from the "game" package to typed fields, so other code can reach its
 * buttons, icon slots, list, group and twelve transitions by name. CreateInstance builds the
 * component from the package, and FairyGUI then runs ConstructFromXML on it. That method lets the
 * base class create the children, then casts each needed child and transition, chosen by index,
 * into a field. Dispose detaches the component from the default NotificationCenter before the base
 * class releases it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_ResultUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qo";

		public GGraph m_teach_keep;
		public @global.UI_defen m_defen;
		public @global.UI_Btn_qianghua m_Btn_qianghua;
		public @global.UI_Btn_qianghua m_Btn_baoxianxiang;
		public UI_Player3DCom m_renwu;
		public @global.UI_BJ_tanchuang_2 m_diban;
		public @global.UI_Btn_jiesuan m_Btn_jiayou;
		public UI_shuliang_tubiao m_shuliang_icon;
		public UI_shuliang_tubiao_1 m_shuliang_icon_ewai_1;
		public UI_shuliang_tubiao_1 m_shuliang_icon_ewai_2;
		public UI_shuliang_tubiao_1 m_shuliang_icon_donghua_1;
		public UI_shuliang_tubiao_1 m_shuliang_icon_donghua_2;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GList m_MoreGameList;
		public GGroup m_MoreGame;
		public @global.UI_anniu_guankanshipin_3 m_Btn_video;
		public @global.UI_anniu_jixu_wz m_Btn_free;
		public GGraph m_mask;
		public @global.UI_jinbizzz m_ani_video;
		public @global.UI_Com_luckly m_ani_icon;
		public Transition t_IN;
		public Transition t_Teach_InHomeUpgrade;
		public Transition t_Teach_InTerasureChest;
		public Transition t_Teach_Qianghua_shake;
		public Transition t_Teach_baoxianxiang_shake;
		public Transition t_XIN;
		public Transition t_libao1;
		public Transition t_libao2;
		public Transition t_Btn_shake;
		public Transition t_libao3;
		public Transition t_libao4;
		public Transition t_float;

		public UI_ResultUI()
		{
		}

		public static UI_ResultUI CreateInstance()
		{
			// CreateObject returns a GObject, so this cast throws if the package item is not built
			// as this class. A null result passes through the cast as null.
			return (UI_ResultUI)UIPackage.CreateObject("game", "ResultUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This call must come before the bindings below, because it creates the child objects
			// and transitions that GetChildAt and GetTransitionAt read.
			base.ConstructFromXML(xml);

			// Children are bound by their position in the display list, not by name, and indexes
			// 1, 5, 15 to 18 and 23 get no field. If the children are reordered in the editor, a
			// cast here throws or a field gets the wrong child.
			m_teach_keep = (GGraph)GetChildAt(0);
			m_defen = (@global.UI_defen)GetChildAt(2);
			m_Btn_qianghua = (@global.UI_Btn_qianghua)GetChildAt(3);
			// This field has the same type as m_Btn_qianghua, so both buttons expose the same
			// members.
			m_Btn_baoxianxiang = (@global.UI_Btn_qianghua)GetChildAt(4);
			m_renwu = (UI_Player3DCom)GetChildAt(6);
			m_diban = (@global.UI_BJ_tanchuang_2)GetChildAt(7);
			m_Btn_jiayou = (@global.UI_Btn_jiesuan)GetChildAt(8);
			m_shuliang_icon = (UI_shuliang_tubiao)GetChildAt(9);
			m_shuliang_icon_ewai_1 = (UI_shuliang_tubiao_1)GetChildAt(10);
			m_shuliang_icon_ewai_2 = (UI_shuliang_tubiao_1)GetChildAt(11);
			m_shuliang_icon_donghua_1 = (UI_shuliang_tubiao_1)GetChildAt(12);
			m_shuliang_icon_donghua_2 = (UI_shuliang_tubiao_1)GetChildAt(13);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(14);
			m_MoreGameList = (GList)GetChildAt(19);
			m_MoreGame = (GGroup)GetChildAt(20);
			m_Btn_video = (@global.UI_anniu_guankanshipin_3)GetChildAt(21);
			m_Btn_free = (@global.UI_anniu_jixu_wz)GetChildAt(22);
			m_mask = (GGraph)GetChildAt(24);
			m_ani_video = (@global.UI_jinbizzz)GetChildAt(25);
			m_ani_icon = (@global.UI_Com_luckly)GetChildAt(26);
			// Transitions are also taken by index, from 0 to 11, so their order in the component
			// must match these assignments.
			t_IN = GetTransitionAt(0);
			t_Teach_InHomeUpgrade = GetTransitionAt(1);
			t_Teach_InTerasureChest = GetTransitionAt(2);
			t_Teach_Qianghua_shake = GetTransitionAt(3);
			t_Teach_baoxianxiang_shake = GetTransitionAt(4);
			t_XIN = GetTransitionAt(5);
			t_libao1 = GetTransitionAt(6);
			t_libao2 = GetTransitionAt(7);
			t_Btn_shake = GetTransitionAt(8);
			t_libao3 = GetTransitionAt(9);
			t_libao4 = GetTransitionAt(10);
			t_float = GetTransitionAt(11);

		}

		public override void Dispose()
		{
			// Calls RemoveObserver for this component on the default NotificationCenter while the
			// object is still whole. Only then does the base class dispose the component and its
			// children.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
