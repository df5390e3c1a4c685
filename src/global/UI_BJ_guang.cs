/*
 * Wraps a FairyGUI component from the global package in a typed class with no child fields.
 * CreateInstance's cast needs this URL bound to the class, and Dispose calls NotificationCenter's
 * RemoveObserver first.
 */
namespace @global
{
    public class UI_BJ_guang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oeq7o49";

        public UI_BJ_guang()
        {
        }

        public static UI_BJ_guang CreateInstance()
        {
            return (UI_BJ_guang)FairyGUI.UIPackage.CreateObject("global", "BJ_guang");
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
