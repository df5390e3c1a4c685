/*
 * Wraps "refocus_dialog", binding child 0 as an image and child 2 as a UI_Btn_HS_DAN_4 button.
 * Child 1 is left unbound, and Dispose removes observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_refocus_dialog : GComponent
	{
		public const string URL = "ui://8y1sjbkpoqdia5";

		public GImage m_tanchuang;
		public @global.UI_Btn_HS_DAN_4 m_Btn_C;

		public static UI_refocus_dialog CreateInstance()
		{
			return (UI_refocus_dialog)UIPackage.CreateObject("game", "refocus_dialog");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tanchuang = (GImage)GetChildAt(0);
			m_Btn_C = (@global.UI_Btn_HS_DAN_4)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
