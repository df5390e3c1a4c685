/*
 * Wraps the "haohualibaoCom" panel from the "game" package. It exposes two text fields, two
 * UI_BJ_icon_6 icons, an image and two buttons. ConstructFromXML must call the base first, since
 * the children it indexes exist only afterwards. Dispose removes observers before tearing down.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_haohualibaoCom : GComponent
	{
		public const string URL = "ui://8y1sjbkpubfd8a";

		public GTextField m_Text_wenzi;
		public GTextField m_Text_tejia;
		public @global.UI_BJ_icon_6 m_Com_icon1;
		public @global.UI_BJ_icon_6 m_Com_icon2;
		public GImage m_30times;
		public @global.UI_Btn_HS_DAN_llibao_1 m_Btn_dakai;
		public @global.UI_Btn_HS_DAN_llibao_2 m_Btn_guanbi;

		public static UI_haohualibaoCom CreateInstance()
		{
			return (UI_haohualibaoCom)UIPackage.CreateObject("game", "haohualibaoCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 11 stay unbound. The named ones start at index 12 and run without gaps
			// to 18.
			m_Text_wenzi = (GTextField)GetChildAt(12);
			m_Text_tejia = (GTextField)GetChildAt(13);
			m_Com_icon1 = (@global.UI_BJ_icon_6)GetChildAt(14);
			m_Com_icon2 = (@global.UI_BJ_icon_6)GetChildAt(15);
			m_30times = (GImage)GetChildAt(16);
			m_Btn_dakai = (@global.UI_Btn_HS_DAN_llibao_1)GetChildAt(17);
			m_Btn_guanbi = (@global.UI_Btn_HS_DAN_llibao_2)GetChildAt(18);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
