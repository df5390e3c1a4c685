/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_Btn_zuoyuu : GComponent
    {
        public const string URL = "ui://8y1sjbkpfbzi31";

        public @global.UI_Btn_wangyou m_Btn_you;
        public @global.UI_Btn_wangzuo m_Btn_zuo;
        public UI_Btn_zuoyuu()
        {
        }

        public static UI_Btn_zuoyuu CreateInstance()
        {
            return (UI_Btn_zuoyuu)UIPackage.CreateObject("game", "Btn_zuoyuu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 must be created as the @global button classes, otherwise these
            // casts throw InvalidCastException.
            m_Btn_you = (@global.UI_Btn_wangyou)GetChildAt(0);
            m_Btn_zuo = (@global.UI_Btn_wangzuo)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
