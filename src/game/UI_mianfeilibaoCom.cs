/*
 * Wraps "mianfeilibaoCom", a shell whose child 0 is the UI_mianfeilibaoCom_ panel. That panel
 * binds its own fields in ConstructFromXML, so they can be reached through m_content.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_mianfeilibaoCom : GComponent
	{
		public const string URL = "ui://8y1sjbkpq9x2unf";

		public UI_mianfeilibaoCom_ m_content;

		public static UI_mianfeilibaoCom CreateInstance()
		{
			return (UI_mianfeilibaoCom)UIPackage.CreateObject("game", "mianfeilibaoCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_content = (UI_mianfeilibaoCom_)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
