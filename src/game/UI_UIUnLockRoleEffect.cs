/*
 * Typed wrapper for the "UIUnLockRoleEffect" item of the "game" package, binding a background
 * graph, an effect graph, a UI_SelectPlayer3DCom, a click graph and three transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_UIUnLockRoleEffect: GComponent
	{
		public const string URL = "ui://8y1sjbkpvjvpan";

		public GGraph m_bg;
		public GGraph m_effect;
		public UI_SelectPlayer3DCom m_3dRole;
		public GGraph m_AnyClick;
		public Transition t_IN;
		public Transition t_OUT;
        public Transition t_TimeControl;
        
        public UI_UIUnLockRoleEffect()
		{
		}

		public static UI_UIUnLockRoleEffect CreateInstance()
		{
			return (UI_UIUnLockRoleEffect)UIPackage.CreateObject("game", "UIUnLockRoleEffect");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1 is skipped; the remaining children are cast by their fixed positions 0, 2, 3
			// and 4, so the editor's child order must stay as is.
			m_bg = (GGraph)GetChildAt(0);
			m_effect = (GGraph)GetChildAt(2);
			m_3dRole = (UI_SelectPlayer3DCom)GetChildAt(3);
			m_AnyClick = (GGraph)GetChildAt(4);
			// t_IN, t_OUT and t_TimeControl map to transition indexes 0, 1 and 2 in that order.
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
            t_TimeControl = GetTransitionAt(2);
        }

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
