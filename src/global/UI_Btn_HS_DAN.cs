/*
 * Extends GButton for an item of the global package. It binds the first controller, an image, a
 * title text field and two transitions by position, and Dispose calls NotificationCenter's
 * RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_Btn_HS_DAN : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oxzq93o";
        public global::FairyGUI.Controller c_button;
        public global::FairyGUI.GImage m_anniu_1;
        public global::FairyGUI.GTextField m_title;
        public global::FairyGUI.Transition t_toSmall;
        public global::FairyGUI.Transition t_toNormal;

        public UI_Btn_HS_DAN()
        {
        }

        public static UI_Btn_HS_DAN CreateInstance()
        {
            return (UI_Btn_HS_DAN)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (global::FairyGUI.GImage)GetChildAt(0);
            m_title = (global::FairyGUI.GTextField)GetChildAt(1);
            // Transitions are fetched by position, t_toSmall first and t_toNormal second. Swapping
            // their order in the layout swaps which animation each field plays, and no error is
            // raised.
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
