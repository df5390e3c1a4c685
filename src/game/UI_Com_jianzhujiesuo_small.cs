/*
 * Wraps the "game" package's Com_jianzhujiesuo_small component, binding its progress-bar child
 * once built from XML and unregistering from notifications when disposed.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_Com_jianzhujiesuo_small : GComponent
    {
        public const string URL = "ui://8y1sjbkpyw87d4";

        public UI_ProgressBar2 m_progress;

        public UI_Com_jianzhujiesuo_small() { }
                public static UI_Com_jianzhujiesuo_small CreateInstance()
        {
            return (UI_Com_jianzhujiesuo_small)UIPackage.CreateObject("game", "Com_jianzhujiesuo_small");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The lookup is by position, so child index 1 must be a UI_ProgressBar2, or this cast
            // throws.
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
