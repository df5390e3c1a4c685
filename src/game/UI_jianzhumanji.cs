/*
 * Wraps the "jianzhumanji" component from the "game" package. CreateInstance builds it,
 * ConstructFromXML binds a graph, a message text and two buttons by child index, and Dispose
 * removes observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_jianzhumanji : GComponent
	{
		public const string URL = "ui://8y1sjbkppulvdv";

		public GGraph m_Graph_zz;
		public GTextField m_Txt_mes;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_goumai_2 m_goJianZao;

		public static UI_jianzhumanji CreateInstance()
		{
			return (UI_jianzhumanji)UIPackage.CreateObject("game", "jianzhumanji");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are left unbound, so the graph comes from index 2.
			m_Graph_zz = (GGraph)GetChildAt(2);
			m_Txt_mes = (GTextField)GetChildAt(3);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(4);
			m_goJianZao = (@global.UI_Btn_goumai_2)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
