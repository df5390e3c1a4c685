/*
 * Wraps the "goumaitanchuang" popup from the "game" package. CreateInstance builds it,
 * ConstructFromXML binds a text field, an icon loader and three buttons by position, and Dispose
 * drops observers first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_goumaitanchuang : GComponent
	{
		public const string URL = "ui://8y1sjbkpjtsa5m";

		public GTextField m_Text;
		public GLoader m_icon;
		public @global.UI_Btn_HS_DAN_2 m_Btn_shangpin;
		public @global.UI_Btn_HS_DAN_1 m_Btn_mianfei;
		public @global.UI_Btn_guankanshipin_a m_COm_mianfei;

		public static UI_goumaitanchuang CreateInstance()
		{
			return (UI_goumaitanchuang)UIPackage.CreateObject("game", "goumaitanchuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound. Each cast throws InvalidCastException if the child at that
			// index is of another type.
			m_Text = (GTextField)GetChildAt(1);
			m_icon = (GLoader)GetChildAt(2);
			m_Btn_shangpin = (@global.UI_Btn_HS_DAN_2)GetChildAt(3);
			m_Btn_mianfei = (@global.UI_Btn_HS_DAN_1)GetChildAt(4);
			m_COm_mianfei = (@global.UI_Btn_guankanshipin_a)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
