/*
 * Typed wrapper for the "RewardTips" item of the "game" package; after the base builds the
 * children it exposes one of them as m_com.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_RewardTips: GComponent
	{
		public const string URL = "ui://8y1sjbkpscvo9z";

		public UI_goumai1 m_com;

		public UI_RewardTips()
		{
		}

		public static UI_RewardTips CreateInstance()
		{
			return (UI_RewardTips)UIPackage.CreateObject("game", "RewardTips");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 gets no field, and the child at index 1 must be a UI_goumai1 or this cast
			// throws.
			m_com = (UI_goumai1)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
