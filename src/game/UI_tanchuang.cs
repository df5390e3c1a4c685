/*
 * Wraps the "tanchuang" popup from the "game" package. It binds a rich text field, a close button,
 * a second button and a plain text field by child index after the base builds the children.
 * Dispose removes observers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_tanchuang : GComponent
	{
		public const string URL = "ui://8y1sjbkpkqlt68";

		public GRichTextField m_Text;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_HS_DAN_2 m_Btn_kaifashang;
		public GTextField m_Text_1;

		public static UI_tanchuang CreateInstance()
		{
			return (UI_tanchuang)UIPackage.CreateObject("game", "tanchuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_Text is a GRichTextField, unlike the plain GTextField at index 5.
			m_Text = (GRichTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			m_Btn_kaifashang = (@global.UI_Btn_HS_DAN_2)GetChildAt(4);
			m_Text_1 = (GTextField)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
