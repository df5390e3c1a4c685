/*
 * Wraps a FairyGUI component from the global package in a typed class. It binds no child fields,
 * so ConstructFromXML only runs the base build, and Dispose calls NotificationCenter's
 * RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_BJ_di_tanchuang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93f";

        public UI_BJ_di_tanchuang()
        {
        }

        public static UI_BJ_di_tanchuang CreateInstance()
        {
            return (UI_BJ_di_tanchuang)FairyGUI.UIPackage.CreateObject("global", "BJ_di_tanchuang");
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
