/*
 * Typed wrapper for the "chengzhangli" item of the "game" package, which exposes two buy buttons,
 * an item list and a close button.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_chengzhangli: GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi6x";

		public @global.UI_Btn_goumai_1 m_Btn_buy;
		public @global.UI_Btn_goumai_2 m_Btn_sl;
		public GList m_List_item;
		public @global.UI_Btn_guanbi m_Btn_close;

		public UI_chengzhangli()
		{
		}

		public static UI_chengzhangli CreateInstance()
		{
			return (UI_chengzhangli)UIPackage.CreateObject("game", "chengzhangli");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 4 get no field. The bound ones sit at indexes 5 to 8, each cast to a
			// different class.
			m_Btn_buy = (@global.UI_Btn_goumai_1)GetChildAt(5);
			m_Btn_sl = (@global.UI_Btn_goumai_2)GetChildAt(6);
			m_List_item = (GList)GetChildAt(7);
			m_Btn_close = (@global.UI_Btn_guanbi)GetChildAt(8);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
