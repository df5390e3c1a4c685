/*
 * Component wrapper for "Btn_zouguang" that binds no children and no transitions; it adds only a
 * typed factory and a Dispose override.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
	public class UI_Btn_zouguang : GComponent
	{
		public const string URL = "ui://2ubyok8oorth90";

		public UI_Btn_zouguang()
		{
		}

		public static UI_Btn_zouguang CreateInstance()
		{
			return (UI_Btn_zouguang)UIPackage.CreateObject("global", "Btn_zouguang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
        public override void Dispose()
        {
            // Runs before base.Dispose, while the instance is still intact.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
