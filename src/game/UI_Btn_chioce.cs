/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that exposes its first two children as images, looked up
    /// by index after the base build. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Btn_chioce : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulv";

        public GImage m_1;
        public GImage m_Img_xz;
        public UI_Btn_chioce()
        {
        }

        public static UI_Btn_chioce CreateInstance()
        {
            return (UI_Btn_chioce)UIPackage.CreateObject("game", "Btn_chioce");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both casts assume children 0 and 1 are images. A layout change there makes them
            // throw InvalidCastException.
            m_1 = (GImage)GetChildAt(0);
            m_Img_xz = (GImage)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
