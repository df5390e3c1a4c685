/*
 * Wraps a FairyGUI component from the global package, binding an image, a text field and a loader
 * in child order. Dispose calls NotificationCenter's RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_BJ_icon_5 : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oeegr6n";
        public global::FairyGUI.GImage m_tubiaokuang;
        public global::FairyGUI.GTextField m_Txt_weihuode;
        public global::FairyGUI.GLoader m_icon;

        public UI_BJ_icon_5()
        {
        }

        public static UI_BJ_icon_5 CreateInstance()
        {
            return (UI_BJ_icon_5)FairyGUI.UIPackage.CreateObject("global", "BJ_icon_5");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The three casts take children 0 to 2 in order. A layout whose first three children
            // are not an image, a text field and a loader, in that order, throws while being
            // built.
            m_tubiaokuang = (global::FairyGUI.GImage)GetChildAt(0);
            m_Txt_weihuode = (global::FairyGUI.GTextField)GetChildAt(1);
            m_icon = (global::FairyGUI.GLoader)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
