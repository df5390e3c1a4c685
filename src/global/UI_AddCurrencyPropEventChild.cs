/*
 * Wraps a FairyGUI component from the global package in a typed class whose fields are a loader
 * and a text field. CreateInstance builds it, ConstructFromXML binds the two fields, and Dispose
 * calls NotificationCenter's RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_AddCurrencyPropEventChild : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oh7yx4i";
        public global::FairyGUI.GLoader m_load_iconl;
        public global::FairyGUI.GTextField m_text_number;

        public UI_AddCurrencyPropEventChild()
        {
        }

        public static UI_AddCurrencyPropEventChild CreateInstance()
        {
            return (UI_AddCurrencyPropEventChild)FairyGUI.UIPackage.CreateObject("global", "AddCurrencyPropEventChild");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // These are the first two children in layout order, read after the base build has
            // created them; the casts throw if those positions hold other kinds of object.
            m_load_iconl = (global::FairyGUI.GLoader)GetChildAt(0);
            m_text_number = (global::FairyGUI.GTextField)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
