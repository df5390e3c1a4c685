/*
 * Holds the "haohualibao" component. After the base class has built the display list, it binds
 * child 1 as a UI_RoleLiBao and its first two transitions as t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_haohualibao : GComponent
	{
		public const string URL = "ui://8y1sjbkpjf6i87";

		public UI_RoleLiBao m_JueSeLiBao;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_haohualibao CreateInstance()
		{
			return (UI_haohualibao)UIPackage.CreateObject("game", "haohualibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_JueSeLiBao = (UI_RoleLiBao)GetChildAt(1);
			// Transitions are fetched by their order, not by name.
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
