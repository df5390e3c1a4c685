/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A label from the "game" package that adds no fields. ConstructFromXML only runs GLabel's
    /// build, and Dispose calls RemoveObserver on the default NotificationCenter for this object
    /// before the base teardown.
    /// </summary>
    public class UI_Com_shuxing : GLabel
    {
        public const string URL = "ui://8y1sjbkplcjwg0";

        public UI_Com_shuxing()
        {
        }

        public static UI_Com_shuxing CreateInstance()
        {
            // The cast throws InvalidCastException unless the package item is created as this
            // class.
            return (UI_Com_shuxing)UIPackage.CreateObject("game", "Com_shuxing");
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
