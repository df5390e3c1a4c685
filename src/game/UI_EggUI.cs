/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that binds graphs, nested components, a text field, a
    /// group and five transitions by index after the base build. Dispose calls RemoveObserver on
    /// the default NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_EggUI : GComponent
    {
        public const string URL = "ui://8y1sjbkppulvdy";

        public GGraph m_teach_keep;
        public @global.UI_tandandan m_Com_niudanji;
        public @global.UI_Btn_egg_1 m_Btn_daojishi;
        public @global.UI_Btn_egg_2 m_Btn_lijidakai1;
        public GTextField m_Text_freeTime;
        public GGroup m_shijian_free;
        public UI_Egg_Down_Panel m_com_down_panel;
        public @global.UI_dingbu_meidi m_Com_top;
        public GGraph m_mask;
        public Transition t_IN;
        public Transition t_OUT;
        public Transition t_Teach_Instant_Open;
        public Transition t_Teach_buy_Egg_shake;
        public Transition t_XIN;
        public UI_EggUI()
        {
        }

        public static UI_EggUI CreateInstance()
        {
            return (UI_EggUI)UIPackage.CreateObject("game", "EggUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 1 and 5 have no field, and every other index from 0 to 10 is bound. Any
            // change to child order in the design must be matched here.
            m_teach_keep = (GGraph)GetChildAt(0);
            m_Com_niudanji = (@global.UI_tandandan)GetChildAt(2);
            m_Btn_daojishi = (@global.UI_Btn_egg_1)GetChildAt(3);
            m_Btn_lijidakai1 = (@global.UI_Btn_egg_2)GetChildAt(4);
            m_Text_freeTime = (GTextField)GetChildAt(6);
            // m_shijian_free is a GGroup. A group is itself an entry in the child list, which is
            // why it takes an index between ordinary children.
            m_shijian_free = (GGroup)GetChildAt(7);
            m_com_down_panel = (UI_Egg_Down_Panel)GetChildAt(8);
            m_Com_top = (@global.UI_dingbu_meidi)GetChildAt(9);
            m_mask = (GGraph)GetChildAt(10);
            // The five transitions are bound in order from 0 to 4, with none skipped.
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
            t_Teach_Instant_Open = GetTransitionAt(2);
            t_Teach_buy_Egg_shake = GetTransitionAt(3);
            t_XIN = GetTransitionAt(4);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
