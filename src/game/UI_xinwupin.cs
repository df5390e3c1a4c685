/*
 * Wraps "xinwupin", exposing only child 2 as a GGraph named m_icon once ConstructFromXML has run.
 * Children 0 and 1 are unbound, and Dispose removes observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_xinwupin : GComponent
	{
		public const string URL = "ui://8y1sjbkpxau1du";

		public GGraph m_icon;

		public static UI_xinwupin CreateInstance()
		{
			return (UI_xinwupin)UIPackage.CreateObject("game", "xinwupin");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GGraph)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
