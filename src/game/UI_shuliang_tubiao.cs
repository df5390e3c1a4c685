/*
 * Wraps the "shuliang_tubiao" widget from the "game" package. It binds a text field and an icon
 * loader from children 0 and 1, plus two transitions, and removes observers on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_shuliang_tubiao : GComponent
	{
		public const string URL = "ui://8y1sjbkpbvqq3c";

		public GTextField m_Text;
		public GLoader m_icon;
		public Transition t_big;
		public Transition t_small;

		public static UI_shuliang_tubiao CreateInstance()
		{
			return (UI_shuliang_tubiao)UIPackage.CreateObject("game", "shuliang_tubiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text = (GTextField)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			// t_big and t_small are taken as transition indices 0 and 1.
			t_big = GetTransitionAt(0);
			t_small = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
