/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that adds no fields. ConstructFromXML just runs the base
    /// build, and Dispose calls RemoveObserver on the default NotificationCenter for this object
    /// before the base teardown.
    /// </summary>
    public class UI_Com_plane_3 : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulk";

        public UI_Com_plane_3()
        {
        }

        public static UI_Com_plane_3 CreateInstance()
        {
            return (UI_Com_plane_3)UIPackage.CreateObject("game", "Com_plane_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Because nothing is bound after this call, callers use GetChildAt for any children.
            base.ConstructFromXML(xml);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
