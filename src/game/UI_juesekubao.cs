/*
 * Wraps "juesekubao", whose child 1 is a UI_haohualibaoCom, so that nested panel's fields are
 * reachable through m_Com_haohualibao. Its first two transitions are bound as t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_juesekubao : GComponent
	{
		public const string URL = "ui://8y1sjbkpjf6i88";

		public UI_haohualibaoCom m_Com_haohualibao;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_juesekubao CreateInstance()
		{
			return (UI_juesekubao)UIPackage.CreateObject("game", "juesekubao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Com_haohualibao = (UI_haohualibaoCom)GetChildAt(1);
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
