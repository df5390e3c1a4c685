/*
 * Wraps the "jiujiuwo" component from the "game" package. It exposes several buttons, a cooldown
 * image, a UI_Com_help_time component and a graph. CreateInstance creates it, ConstructFromXML
 * binds each field by child index, and Dispose removes observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_jiujiuwo : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65s";

		public @global.UI_Btn_HS_TB_H m_Btn_guanggao;
		public GImage m_coodownRaido;
		public UI_Com_help_time m_cooldown;
		public @global.UI_Btn_HS_DAN_3 m_Btn_mianfei;
		public @global.UI_Btn_HS_TB_TZ_2 m_Btn_fuhuo;
		public GGraph m_Graph_Help;
		public @global.UI_Btn_guanbi m_Btn_close;

		public static UI_jiujiuwo CreateInstance()
		{
			return (UI_jiujiuwo)UIPackage.CreateObject("game", "jiujiuwo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_guanggao = (@global.UI_Btn_HS_TB_H)GetChildAt(0);
			// Children 1 and 4 have no field. The cooldown component at index 3 sits between them.
			m_coodownRaido = (GImage)GetChildAt(2);
			m_cooldown = (UI_Com_help_time)GetChildAt(3);
			m_Btn_mianfei = (@global.UI_Btn_HS_DAN_3)GetChildAt(5);
			m_Btn_fuhuo = (@global.UI_Btn_HS_TB_TZ_2)GetChildAt(6);
			m_Graph_Help = (GGraph)GetChildAt(7);
			m_Btn_close = (@global.UI_Btn_guanbi)GetChildAt(8);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
