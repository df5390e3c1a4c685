/*
 * Wraps a FairyGUI component from the game package in a typed class. CreateInstance builds it
 * through UIPackage. ConstructFromXML then stores its first four children in typed fields, and
 * Dispose calls NotificationCenter's RemoveObserver for it before the base disposal.
 */
namespace game
{
    public class UI_zanting : FairyGUI.GComponent
    {
        public const string URL = "ui://8y1sjbkpo98v69";
        public global::FairyGUI.GImage m_tanchuang;
        public global::FairyGUI.GTextField m_Text;
        public global::@global.UI_Btn_HS_DAN_2 m_Btn_exit;
        public global::@global.UI_Btn_HS_DAN_2 m_Btn_back;

        public UI_zanting()
        {
        }

        public static UI_zanting CreateInstance()
        {
            // The cast works only while this item's URL is bound to UI_zanting through
            // UIObjectFactory, as gameBinder.BindAll does with the same string held in URL;
            // otherwise CreateObject yields a plain component and the cast throws.
            return (UI_zanting)FairyGUI.UIPackage.CreateObject("game", "zanting");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // base.ConstructFromXML must run first because it creates the children. The indices
            // follow the layout's child order, so reordering or retyping those children makes one
            // of these casts throw.
            m_tanchuang = (global::FairyGUI.GImage)GetChildAt(0);
            m_Text = (global::FairyGUI.GTextField)GetChildAt(1);
            m_Btn_exit = (global::@global.UI_Btn_HS_DAN_2)GetChildAt(2);
            m_Btn_back = (global::@global.UI_Btn_HS_DAN_2)GetChildAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
