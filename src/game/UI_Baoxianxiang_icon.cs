/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// An icon component from the "game" package. After the base build it binds a GLoader and three
    /// transitions by index, and callers set the loader's content and play the transitions. Dispose
    /// calls RemoveObserver on the default NotificationCenter for this object first.
    /// </summary>
    public class UI_Baoxianxiang_icon : GComponent
    {
        public const string URL = "ui://8y1sjbkph1uo5p";

        public GLoader m_icon;
        public Transition t_Ani_rad;
        public Transition t_Ani_white;
        public Transition t_Ani_smallToScale;
        public UI_Baoxianxiang_icon()
        {
        }

        public static UI_Baoxianxiang_icon CreateInstance()
        {
            return (UI_Baoxianxiang_icon)UIPackage.CreateObject("game", "Baoxianxiang_icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_icon = (GLoader)GetChildAt(0);
            // Transition indices follow the order in which the transitions are defined in the
            // component, independent of child order.
            t_Ani_rad = GetTransitionAt(0);
            t_Ani_white = GetTransitionAt(1);
            t_Ani_smallToScale = GetTransitionAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
