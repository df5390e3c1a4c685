/*
 * Message panel binding. ConstructFromXML binds the message text at child slot 1 and the OK button
 * at slot 2, and leaves slot 0 unbound.
 */
namespace @global
{
    /// <summary>
    /// Binding for "global_tanchuang", the text panel of GlobalTextPopupMessage: message and OK
    /// button.
    /// </summary>
    public class UI_global_tanchuang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oon394x";

        public FairyGUI.GTextField m_Text;
        public UI_Btn_HS_DAN m_Btn_queding;

        public UI_global_tanchuang()
        {
        }

        public static UI_global_tanchuang CreateInstance()
        {
            // Returns a new panel on each call. The cast needs the package item to be built as
            // this class.
            return (UI_global_tanchuang)FairyGUI.UIPackage.CreateObject("global", "global_tanchuang");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices follow the package's child order. A mismatched type at either slot makes the
            // cast throw InvalidCastException.
            m_Text = (FairyGUI.GTextField)GetChildAt(1);
            m_Btn_queding = (UI_Btn_HS_DAN)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
