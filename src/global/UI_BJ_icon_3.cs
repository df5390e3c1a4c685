/*
 * Wraps a FairyGUI component from the global package and exposes a loader and a text field from
 * its layout. Dispose calls NotificationCenter's RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_BJ_icon_3 : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8onzgu5x";
        public global::FairyGUI.GLoader m_icon;
        public global::FairyGUI.GTextField m_Text_shu;

        public UI_BJ_icon_3()
        {
        }

        public static UI_BJ_icon_3 CreateInstance()
        {
            return (UI_BJ_icon_3)FairyGUI.UIPackage.CreateObject("global", "BJ_icon_3");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is left without a field, and the loader and the text are the second and
            // third children. Inserting a child before them shifts both casts onto the wrong
            // objects.
            m_icon = (global::FairyGUI.GLoader)GetChildAt(1);
            m_Text_shu = (global::FairyGUI.GTextField)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
