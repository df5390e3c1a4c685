/*
 * Wraps "mianfeimotuo" from the "game" package. After the base builds the children, it binds child
 * 0 as the close button and child 1 as the gift list. Dispose removes observers first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_mianfeimotuo : GComponent
	{
		public const string URL = "ui://8y1sjbkphhsubq";

		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GList m_giftList;

		public static UI_mianfeimotuo CreateInstance()
		{
			return (UI_mianfeimotuo)UIPackage.CreateObject("game", "mianfeimotuo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(0);
			m_giftList = (GList)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
