/*
 * Wraps "shuliang_tubiao_1", binding its first two children as the score and title text fields and
 * its first transition as t_flash. This happens after the base builds the children, and observers
 * are removed on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_shuliang_tubiao_1 : GComponent
	{
		public const string URL = "ui://8y1sjbkpsyhafv";

		public GTextField m_Score;
		public GTextField m_Title;
		public Transition t_flash;

		public static UI_shuliang_tubiao_1 CreateInstance()
		{
			return (UI_shuliang_tubiao_1)UIPackage.CreateObject("game", "shuliang_tubiao_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Score = (GTextField)GetChildAt(0);
			m_Title = (GTextField)GetChildAt(1);
			t_flash = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
