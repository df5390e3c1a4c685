/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package with no fields of its own. ConstructFromXML only runs
    /// the base build, and Dispose calls RemoveObserver on the default NotificationCenter for this
    /// object before the base teardown.
    /// </summary>
    public class UI_Com_plane : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulf";

        public UI_Com_plane()
        {
        }

        public static UI_Com_plane CreateInstance()
        {
            return (UI_Com_plane)UIPackage.CreateObject("game", "Com_plane");
        }

        public override void ConstructFromXML(XML xml)
        {
            // No children are bound here, so any that exist are reached through GetChildAt.
            base.ConstructFromXML(xml);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
