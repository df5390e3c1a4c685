/*
 * Wraps "shuoming". ConstructFromXML casts child 1 to UI_shuoming itself, so the cast succeeds
 * only when that nested child is created as this same class. It also binds transitions 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_shuoming : GComponent
	{
		public const string URL = "ui://8y1sjbkptwhg7v";

		public UI_shuoming m_com_shuoming;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_shuoming CreateInstance()
		{
			return (UI_shuoming)UIPackage.CreateObject("game", "shuoming");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com_shuoming = (UI_shuoming)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
