/*
 * Wraps the "tishi" prompt from the "game" package. It exposes a currency button, a UI_anniu_WZ_LD
 * component, a message, a close button and a title. ConstructFromXML binds them by child index,
 * and Dispose removes observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_tishi : GComponent
	{
		public const string URL = "ui://8y1sjbkpkczr9t";

		public @global.UI_Btn_goumai_3 m_Btn_huobi;
		public @global.UI_anniu_WZ_LD m_Com_qian;
		public GTextField m_Txt_mes;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GTextField m_Txt_title;

		public static UI_tishi CreateInstance()
		{
			return (UI_tishi)UIPackage.CreateObject("game", "tishi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are unbound; the rest bind in order from index 2 to 6.
			m_Btn_huobi = (@global.UI_Btn_goumai_3)GetChildAt(2);
			m_Com_qian = (@global.UI_anniu_WZ_LD)GetChildAt(3);
			m_Txt_mes = (GTextField)GetChildAt(4);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(5);
			m_Txt_title = (GTextField)GetChildAt(6);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
