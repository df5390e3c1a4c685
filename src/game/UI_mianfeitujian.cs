/*
 * Wraps the "mianfeitujian" component from the "game" package. It binds two icon loaders, a time
 * text and two buttons by child index in ConstructFromXML, and removes observers in Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_mianfeitujian : GComponent
	{
		public const string URL = "ui://8y1sjbkpty2xbe";

		public GLoader m_icon_name;
		public GLoader m_icon_modle;
		public GTextField m_Txt_time;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_HS_DAN_7 m_Btn_dakai;

        /// <summary>
        /// Does no work; the fields are filled only by ConstructFromXML.
        /// </summary>
        public UI_mianfeitujian()
        {
        }

        public static UI_mianfeitujian CreateInstance()
		{
			return (UI_mianfeitujian)UIPackage.CreateObject("game", "mianfeitujian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 3 and 7 are left unbound.
			m_icon_name = (GLoader)GetChildAt(4);
			m_icon_modle = (GLoader)GetChildAt(5);
			m_Txt_time = (GTextField)GetChildAt(6);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(8);
			m_Btn_dakai = (@global.UI_Btn_HS_DAN_7)GetChildAt(9);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
