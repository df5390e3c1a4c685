/*
 * Wraps the "xiaotanchuang" popup from the "game" package. It binds two text fields, an icon
 * loader, a UI_Baoxianxiang_icon and a group by child index in ConstructFromXML, and removes
 * observers on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_xiaotanchuang : GComponent
	{
		public const string URL = "ui://8y1sjbkp5bfw64";

		public GTextField m_Text_shuliang;
		public GLoader m_icon_tubiao;
		public GTextField m_title;
		public UI_Baoxianxiang_icon m_com_icon;
		public GGroup m_levelUpdate;

		public static UI_xiaotanchuang CreateInstance()
		{
			return (UI_xiaotanchuang)UIPackage.CreateObject("game", "xiaotanchuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 3 are unbound. Index 6 is cast to GGroup, so m_levelUpdate holds a
			// group.
			m_Text_shuliang = (GTextField)GetChildAt(1);
			m_icon_tubiao = (GLoader)GetChildAt(2);
			m_title = (GTextField)GetChildAt(4);
			m_com_icon = (UI_Baoxianxiang_icon)GetChildAt(5);
			m_levelUpdate = (GGroup)GetChildAt(6);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
