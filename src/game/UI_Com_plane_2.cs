/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package with no fields of its own. ConstructFromXML does nothing
    /// beyond the base build, and Dispose calls RemoveObserver on the default NotificationCenter
    /// for this object before the base teardown.
    /// </summary>
    public class UI_Com_plane_2 : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulj";

        public UI_Com_plane_2()
        {
        }

        public static UI_Com_plane_2 CreateInstance()
        {
            return (UI_Com_plane_2)UIPackage.CreateObject("game", "Com_plane_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            // No child is given a field, so any children are reached only through GetChildAt.
            base.ConstructFromXML(xml);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
