/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that adds no fields. ConstructFromXML only runs the base
    /// build, and Dispose calls RemoveObserver on the default NotificationCenter for this object
    /// before the base teardown.
    /// </summary>
    public class UI_Com_plane_1 : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulh";

        public UI_Com_plane_1()
        {
        }

        public static UI_Com_plane_1 CreateInstance()
        {
            return (UI_Com_plane_1)UIPackage.CreateObject("game", "Com_plane_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Nothing is bound after this call, so callers reach any children through GetChildAt.
            base.ConstructFromXML(xml);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
