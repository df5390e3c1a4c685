/*
 * Typed wrapper for the "buyHomeUpgradeMax" item of the "game" package, which binds three images
 * and one transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_buyHomeUpgradeMax : GComponent
	{
		public const string URL = "ui://8y1sjbkpfphzdr";

        public GImage m_Img_maxbg;
		public GImage m_Img_maxbg_3;
		public GImage m_Img_maxbg_4;
		public Transition t_shake;

		public UI_buyHomeUpgradeMax()
		{
		}

		public static UI_buyHomeUpgradeMax CreateInstance()
		{
			return (UI_buyHomeUpgradeMax)UIPackage.CreateObject("game", "buyHomeUpgradeMax");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The three images are the first three children, indexes 0 to 2, so adding a child
			// before them shifts these bindings.
			m_Img_maxbg = (GImage)GetChildAt(0);
			m_Img_maxbg_3 = (GImage)GetChildAt(1);
			m_Img_maxbg_4 = (GImage)GetChildAt(2);
			// t_shake is the only transition bound, and it is taken from index 0.
			t_shake = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
