/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A button from the "game" package that binds its first controller, an image and a nested
    /// UI_anniu_WZ_TB by index after GButton builds them. Dispose calls RemoveObserver on the
    /// default NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Btn_xiaohao : GButton
    {
        public const string URL = "ui://8y1sjbkpw9mh5a";

        public Controller c_button;
        public GImage m_Btn_anniu;
        public UI_anniu_WZ_TB m_xiaohao;
        public UI_Btn_xiaohao()
        {
        }

        public static UI_Btn_xiaohao CreateInstance()
        {
            return (UI_Btn_xiaohao)UIPackage.CreateObject("game", "Btn_xiaohao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_Btn_anniu = (GImage)GetChildAt(0);
            // Child 1 must be created as UI_anniu_WZ_TB for this cast to succeed; otherwise it
            // throws InvalidCastException.
            m_xiaohao = (UI_anniu_WZ_TB)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
