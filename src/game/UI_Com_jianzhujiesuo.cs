/*
 * Wraps the "game" package's Com_jianzhujiesuo component, binding its progress-bar child after XML
 * construction and unregistering from notifications on disposal.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_Com_jianzhujiesuo : GComponent
    {
        public const string URL = "ui://8y1sjbkpyw87cw";

        public UI_ProgressBar2 m_progress;

        public UI_Com_jianzhujiesuo() { }
                public static UI_Com_jianzhujiesuo CreateInstance()
        {
            return (UI_Com_jianzhujiesuo)UIPackage.CreateObject("game", "Com_jianzhujiesuo");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child index 1 must be a UI_ProgressBar2, or this cast throws.
            m_progress = (UI_ProgressBar2)GetChildAt(1);
        }
               public override void Dispose()
		{
			// Stops this instance observing notifications before base disposal runs.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
    }
}
