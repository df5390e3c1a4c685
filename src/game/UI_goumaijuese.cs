/*
 * Gives typed access to the "goumaijuese" component of the "game" package: two buy buttons, close,
 * left and right buttons, a title, a graph and a list. CreateInstance creates the object.
 * ConstructFromXML binds each field by child index after the base builds the children, and Dispose
 * removes observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_goumaijuese : GComponent
	{
		public const string URL = "ui://8y1sjbkpera36r";

		public @global.UI_Btn_goumai_1 m_Btn_goumai_1;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_wangzuo m_Btn_zuo;
		public @global.UI_Btn_wangyou m_Btn_you;
		public GTextField m_Text_title;
		public @global.UI_Btn_goumai_2 m_Btn_goumai_2;
		public GGraph m_Graph_mod;
		public GList m_List_daoju;

		public static UI_goumaijuese CreateInstance()
		{
			return (UI_goumaijuese)UIPackage.CreateObject("game", "goumaijuese");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_goumai_1 = (@global.UI_Btn_goumai_1)GetChildAt(3);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(4);
			m_Btn_zuo = (@global.UI_Btn_wangzuo)GetChildAt(5);
			m_Btn_you = (@global.UI_Btn_wangyou)GetChildAt(6);
			// Child 7 has no field, so the title is taken from index 8. Reordering children in the
			// layout shifts every index here.
			m_Text_title = (GTextField)GetChildAt(8);
			m_Btn_goumai_2 = (@global.UI_Btn_goumai_2)GetChildAt(9);
			m_Graph_mod = (GGraph)GetChildAt(10);
			m_List_daoju = (GList)GetChildAt(11);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
