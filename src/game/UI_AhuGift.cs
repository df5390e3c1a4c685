using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A FairyGUI component created from the AhuGift item in the game package. After construction
    /// it keeps its first child as a typed field, and it unregisters itself from the notification
    /// center when disposed.
    /// </summary>
    public class UI_AhuGift : GComponent
    {
        public const string URL = "ui://8y1sjbkpw5nnii";

        public UI_ahulibao m_content;
        public static UI_AhuGift CreateInstance()
        {
            // The explicit cast throws if the created object is not a UI_AhuGift.
            return (UI_AhuGift)UIPackage.CreateObject("game", "AhuGift");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This runs after base construction so that the child list exists. Index 0 must hold a
            // UI_ahulibao or the cast throws.
            m_content = (UI_ahulibao)GetChildAt(0);
        }
        public override void Dispose()
        {
            // This is called before base.Dispose so that the component is removed as an observer
            // while still intact.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
