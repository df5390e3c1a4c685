/*
 * Wraps a FairyGUI component from the global package in a typed class with no child fields.
 * CreateInstance's cast needs this URL bound to the class, and Dispose calls NotificationCenter's
 * RemoveObserver first.
 */
namespace @global
{
    public class UI_BJ_tanchuang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8otwy436";

        public UI_BJ_tanchuang()
        {
        }

        public static UI_BJ_tanchuang CreateInstance()
        {
            return (UI_BJ_tanchuang)FairyGUI.UIPackage.CreateObject("global", "BJ_tanchuang");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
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
