/*
 * Typed wrapper for the "TreasureChest_dakai" item of the "game" package, exposing two graphs, a
 * UI_xiaotanchuang child and three transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_TreasureChest_dakai: GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9ql";

		public GGraph m_baoxianxiang;
		public UI_xiaotanchuang m_xiaotanchuang;
		public GGraph m_Btn_continue;
		public Transition t_Open;
		public Transition t_Ani_Entry;
		public Transition t_XIN;

		public UI_TreasureChest_dakai()
		{
		}

		public static UI_TreasureChest_dakai CreateInstance()
		{
			return (UI_TreasureChest_dakai)UIPackage.CreateObject("game", "TreasureChest_dakai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 has no field. Indexes 1 to 3 must keep these types, and m_Btn_continue is a
			// plain GGraph, not a button class.
			m_baoxianxiang = (GGraph)GetChildAt(1);
			m_xiaotanchuang = (UI_xiaotanchuang)GetChildAt(2);
			m_Btn_continue = (GGraph)GetChildAt(3);
			// The transitions are read by index, so reordering t_Open, t_Ani_Entry and t_XIN in
			// the editor swaps which animation each field plays.
			t_Open = GetTransitionAt(0);
			t_Ani_Entry = GetTransitionAt(1);
			t_XIN = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
