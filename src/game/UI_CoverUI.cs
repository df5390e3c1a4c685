/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_CoverUI : GComponent
    {
        public const string URL = "ui://8y1sjbkp9d9qh";

        public GImage m_cover_image;
        public GImage m_cover_android;
        public GImage m_iosLogo;
        public UI_jindutiao m_jindutiao;
        public GTextField m_Text_baifenbi;
        public @global.UI_Btn_HS_DAN_2 m_Btn_kaishiyouxi;
        public GImage m_androidLogo;
        public GTextField m_Text_banhao;
        public Transition t_XIN;
        public UI_CoverUI()
        {
        }

        public static UI_CoverUI CreateInstance()
        {
            return (UI_CoverUI)UIPackage.CreateObject("game", "CoverUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_cover_image = (GImage)GetChildAt(0);
            m_cover_android = (GImage)GetChildAt(1);
            m_iosLogo = (GImage)GetChildAt(2);
            // Children 3 and 6 have no field, so the indices jump from 2 to 4 and from 5 to 7.
            // Those two children are reachable only through GetChildAt.
            m_jindutiao = (UI_jindutiao)GetChildAt(4);
            m_Text_baifenbi = (GTextField)GetChildAt(5);
            m_Btn_kaishiyouxi = (@global.UI_Btn_HS_DAN_2)GetChildAt(7);
            m_androidLogo = (GImage)GetChildAt(8);
            m_Text_banhao = (GTextField)GetChildAt(9);
            // t_XIN is the first transition, and transition indices are separate from child
            // indices.
            t_XIN = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
