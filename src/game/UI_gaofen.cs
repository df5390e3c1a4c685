/*
 * Binds the "gaofen" component from the "game" package to typed fields. CreateInstance builds it,
 * ConstructFromXML looks up an image and a text field by child position after the base has built
 * the children, and Dispose removes notification observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_gaofen : GComponent
	{
		public const string URL = "ui://8y1sjbkprylx3d";

		public GImage m_tupian;
		public GTextField m_Text_fenshu;

		public static UI_gaofen CreateInstance()
		{
			return (UI_gaofen)UIPackage.CreateObject("game", "gaofen");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tupian = (GImage)GetChildAt(1);
			m_Text_fenshu = (GTextField)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
