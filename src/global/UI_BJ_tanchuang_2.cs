/*
 * Wraps a FairyGUI component from the global package in a typed class with no child fields.
 * ConstructFromXML does only the base build, and Dispose calls NotificationCenter's RemoveObserver
 * before the base disposal.
 */
namespace @global
{
    public class UI_BJ_tanchuang_2 : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8osyhaan";

        public UI_BJ_tanchuang_2()
        {
        }

        public static UI_BJ_tanchuang_2 CreateInstance()
        {
            return (UI_BJ_tanchuang_2)FairyGUI.UIPackage.CreateObject("global", "BJ_tanchuang_2");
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
