/*
 * Wraps a FairyGUI component from the global package in a typed class with no fields.
 * ConstructFromXML does only the base build, and Dispose calls NotificationCenter's RemoveObserver
 * before the base disposal.
 */
namespace @global
{
    public class UI_BJ_list : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93g";

        public UI_BJ_list()
        {
        }

        public static UI_BJ_list CreateInstance()
        {
            return (UI_BJ_list)FairyGUI.UIPackage.CreateObject("global", "BJ_list");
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
