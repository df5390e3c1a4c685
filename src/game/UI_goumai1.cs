/*
 * Wraps the "goumai1" component from the "game" package. CreateInstance builds it,
 * ConstructFromXML binds a close button, two text fields and a list by child position, and Dispose
 * unregisters observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_goumai1 : GComponent
	{
		public const string URL = "ui://8y1sjbkpscvo9y";

		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GTextField m_desc;
		public GTextField m_Text_title;
		public GList m_List_daoju;

		public static UI_goumai1 CreateInstance()
		{
			return (UI_goumai1)UIPackage.CreateObject("game", "goumai1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 have no field, so the bound children start at index 2 and run in
			// order to 5.
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(2);
			m_desc = (GTextField)GetChildAt(3);
			m_Text_title = (GTextField)GetChildAt(4);
			m_List_daoju = (GList)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
