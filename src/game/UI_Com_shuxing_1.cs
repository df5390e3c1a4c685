/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A label from the "game" package with no fields of its own. ConstructFromXML only runs
    /// GLabel's build, and Dispose calls RemoveObserver on the default NotificationCenter for this
    /// object before the base teardown.
    /// </summary>
    public class UI_Com_shuxing_1 : GLabel
    {
        public const string URL = "ui://8y1sjbkpk4t1ib";

        public UI_Com_shuxing_1()
        {
        }

        public static UI_Com_shuxing_1 CreateInstance()
        {
            // The cast succeeds only if the package item is created as this class; otherwise it
            // throws InvalidCastException.
            return (UI_Com_shuxing_1)UIPackage.CreateObject("game", "Com_shuxing_1");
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
