/*
 * Wraps "xiaolibao" from the "game" package. It binds child 0 as the gift list, child 1 as a
 * UI_jspfItem and child 2 as the close button, after the base has built them. Dispose removes
 * observers first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_xiaolibao : GComponent
	{
		public const string URL = "ui://8y1sjbkpyw87d8";

		public GList m_giftList;
		public UI_jspfItem m_jspfItem;
		public @global.UI_Btn_guanbi m_Btn_close;

		public static UI_xiaolibao CreateInstance()
		{
			return (UI_xiaolibao)UIPackage.CreateObject("game", "xiaolibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_giftList = (GList)GetChildAt(0);
			m_jspfItem = (UI_jspfItem)GetChildAt(1);
			m_Btn_close = (@global.UI_Btn_guanbi)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
