/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A label from the "game" package that adds no fields. ConstructFromXML just runs GLabel's
    /// build, and Dispose calls RemoveObserver on the default NotificationCenter for this object
    /// before the base teardown.
    /// </summary>
    public class UI_Com_shuxing_2 : GLabel
    {
        public const string URL = "ui://8y1sjbkpk4t1ic";

        public UI_Com_shuxing_2()
        {
        }

        public static UI_Com_shuxing_2 CreateInstance()
        {
            // If the package item is not created as this class, this cast throws
            // InvalidCastException.
            return (UI_Com_shuxing_2)UIPackage.CreateObject("game", "Com_shuxing_2");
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
