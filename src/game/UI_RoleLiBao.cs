/*
 * Typed wrapper for the "RoleLiBao" item of the "game" package, which exposes a gift list and two
 * buttons after the base class has built the children.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace game
{
	public class UI_RoleLiBao: GComponent
	{
		public const string URL = "ui://8y1sjbkpoke7ad";

		public GList m_giftList;
		public @global.UI_Btn_libaoyou m_Btn_you;
		public @global.UI_Btn_libaozuo m_Btn_zuo;

		public UI_RoleLiBao()
		{
		}

		public static UI_RoleLiBao CreateInstance()
		{
			return (UI_RoleLiBao)UIPackage.CreateObject("game", "RoleLiBao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// All three children are bound by index 0 to 2, so changing their order in the editor
			// breaks these casts.
			m_giftList = (GList)GetChildAt(0);
			m_Btn_you = (@global.UI_Btn_libaoyou)GetChildAt(1);
			m_Btn_zuo = (@global.UI_Btn_libaozuo)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
