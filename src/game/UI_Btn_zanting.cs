/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A button from the "game" package that binds only its first controller and first child image
    /// after GButton has built them. Dispose calls RemoveObserver on the default NotificationCenter
    /// for this object before the base teardown.
    /// </summary>
    public class UI_Btn_zanting : GButton
    {
        public const string URL = "ui://8y1sjbkpw1o82r";

        public Controller c_button;
        public GImage m_anniu;
        public UI_Btn_zanting()
        {
        }

        public static UI_Btn_zanting CreateInstance()
        {
            return (UI_Btn_zanting)UIPackage.CreateObject("game", "Btn_zanting");
        }

        public override void ConstructFromXML(XML xml)
        {
            // This runs before the lookups because it creates the controller and the children they
            // read.
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu = (GImage)GetChildAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
