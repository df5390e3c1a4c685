/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_Bulidguanggao : GComponent
    {
        public const string URL = "ui://8y1sjbkps82jun9";

        public GImage m_tanchuang;
        public GImage m_guang;
        public GTextField m_Text;
        public @global.UI_Btn_guanbi_wz m_Btn_guanbi;
        public @global.UI_Btn_guankanshipin_b m_Btn_guankashipin;
        public GImage m_icon;
        public @global.UI_Btn_HS_DAN_10 m_Btn_dakai;
        public @global.UI_Com_luckly m_ani;
        public UI_SelectPlayer3DCom m_player;
        public UI_Bulidguanggao()
        {
        }

        public static UI_Bulidguanggao CreateInstance()
        {
            return (UI_Bulidguanggao)UIPackage.CreateObject("game", "Bulidguanggao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Every child from 0 to 8 is bound, so inserting a child anywhere in the design shifts
            // all later indices and breaks the casts that follow it.
            m_tanchuang = (GImage)GetChildAt(0);
            m_guang = (GImage)GetChildAt(1);
            m_Text = (GTextField)GetChildAt(2);
            m_Btn_guanbi = (@global.UI_Btn_guanbi_wz)GetChildAt(3);
            m_Btn_guankashipin = (@global.UI_Btn_guankanshipin_b)GetChildAt(4);
            m_icon = (GImage)GetChildAt(5);
            m_Btn_dakai = (@global.UI_Btn_HS_DAN_10)GetChildAt(6);
            m_ani = (@global.UI_Com_luckly)GetChildAt(7);
            // m_player is the last child, at index 8, and is typed as UI_SelectPlayer3DCom from
            // this namespace rather than @global.
            m_player = (UI_SelectPlayer3DCom)GetChildAt(8);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
