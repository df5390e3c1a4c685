/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A button from the "game" package that binds its first controller, an image and a nested
    /// UI_anniu_BUY_JG_WZ_TB by index once GButton has built the display list. Dispose calls
    /// RemoveObserver on the default NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Btn_buyJinGui : GButton
    {
        public const string URL = "ui://8y1sjbkp95y66c";

        public Controller c_button;
        public GImage m_Btn_anniu;
        public UI_anniu_BUY_JG_WZ_TB m_xiaohao;
        public UI_Btn_buyJinGui()
        {
        }

        public static UI_Btn_buyJinGui CreateInstance()
        {
            return (UI_Btn_buyJinGui)UIPackage.CreateObject("game", "Btn_buyJinGui");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_Btn_anniu = (GImage)GetChildAt(0);
            // This cast requires child 1 to be created as UI_anniu_BUY_JG_WZ_TB. If the package
            // item is not bound to that class, it throws InvalidCastException.
            m_xiaohao = (UI_anniu_BUY_JG_WZ_TB)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
