/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A button from the "game" package that binds its first controller, an image and a text field
    /// by index after GButton builds them. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Btn_dakai : GButton
    {
        public const string URL = "ui://8y1sjbkprylx57";

        public Controller c_button;
        public GImage m_Btn_anniu;
        public GTextField m_title;
        public UI_Btn_dakai()
        {
        }

        public static UI_Btn_dakai CreateInstance()
        {
            return (UI_Btn_dakai)UIPackage.CreateObject("game", "Btn_dakai");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 is taken as c_button. Controllers are indexed separately from children
            // and transitions, so both lists can start at 0.
            c_button = GetControllerAt(0);
            m_Btn_anniu = (GImage)GetChildAt(0);
            m_title = (GTextField)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
