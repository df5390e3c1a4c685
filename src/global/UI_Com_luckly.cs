/*
 * Component for "Com_luckly" with no bound children or transitions. CreateInstance builds it from
 * the "global" package. Dispose calls RemoveObserver before the base class disposes it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Com_luckly : GComponent
	{
		public const string URL = "ui://2ubyok8os82juml";

		public UI_Com_luckly()
		{
		}

		public static UI_Com_luckly CreateInstance()
		{
			return (UI_Com_luckly)UIPackage.CreateObject("global", "Com_luckly");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
