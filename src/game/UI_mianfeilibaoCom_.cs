/*
 * Wraps the "mianfeilibaoCom_" panel from the "game" package. It exposes two text fields, two
 * UI_BJ_icon_6 icons, an image and three buttons. ConstructFromXML binds them by child index after
 * the base builds the children, and Dispose removes observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_mianfeilibaoCom_ : GComponent
	{
		public const string URL = "ui://8y1sjbkp7qc1gh";

		public GTextField m_Text_wenzi;
		public GTextField m_Text_tejia;
		public @global.UI_BJ_icon_6 m_Com_icon1;
		public @global.UI_BJ_icon_6 m_Com_icon2;
		public GImage m_30times;
		public @global.UI_anniu_mianfeilibao m_mianfei;
        public @global.UI_Btn_guanbi m_Btn_guanbi;
        public @global.UI_Btn_HS_DAN_8 m_Btn_dakai;

		/// <summary>
		/// The empty constructor sets nothing, so every field stays null until ConstructFromXML
		/// runs.
		/// </summary>
		public UI_mianfeilibaoCom_()
        {
        }

        public static UI_mianfeilibaoCom_ CreateInstance()
		{
			return (UI_mianfeilibaoCom_)UIPackage.CreateObject("game", "mianfeilibaoCom_");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_wenzi = (GTextField)GetChildAt(11);
			m_Text_tejia = (GTextField)GetChildAt(12);
			m_Com_icon1 = (@global.UI_BJ_icon_6)GetChildAt(13);
			m_Com_icon2 = (@global.UI_BJ_icon_6)GetChildAt(14);
			m_30times = (GImage)GetChildAt(15);
			// Indices 16, 17 and 19 are skipped, so the free, close and open buttons sit at 18, 20
			// and 21.
			m_mianfei = (@global.UI_anniu_mianfeilibao)GetChildAt(18);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(20);
			m_Btn_dakai = (@global.UI_Btn_HS_DAN_8)GetChildAt(21);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
