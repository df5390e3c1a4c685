/*
 * Wraps the "homeUpgradeList" component. Once ConstructFromXML has run, it exposes the first child
 * as a GList, and it removes notification observers when disposed.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_homeUpgradeList : GComponent
	{
		public const string URL = "ui://8y1sjbkpsu9hujm";

		public GList m_List;

		public static UI_homeUpgradeList CreateInstance()
		{
			return (UI_homeUpgradeList)UIPackage.CreateObject("game", "homeUpgradeList");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List = (GList)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
