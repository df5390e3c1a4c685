/*
 * Extends GButton for an item of the global package and exposes the first controller and one
 * nested component as fields. Dispose calls NotificationCenter's RemoveObserver before the base
 * disposal.
 */
namespace @global
{
    public class UI_Btn_DAN_xiao : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ojtsa4e";

        public FairyGUI.Controller c_button;
        public global::@global.UI_anniuwenzi m_wenzi;

        public UI_Btn_DAN_xiao()
        {
        }

        public static UI_Btn_DAN_xiao CreateInstance()
        {
            return (UI_Btn_DAN_xiao)FairyGUI.UIPackage.CreateObject("global", "Btn_DAN_xiao");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Child 1 must be an item bound to UI_anniuwenzi, otherwise this cast throws during
            // construction; child 0 gets no field.
            m_wenzi = (global::@global.UI_anniuwenzi)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
