/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// Gives code typed access to a button from the "game" package. CreateInstance asks UIPackage
    /// to build it. ConstructFromXML then runs after the base GButton has read its layout and fills
    /// each field by fixed index: one controller, nine children and ten transitions. Dispose calls
    /// RemoveObserver on the default NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_AnimButtonCache : GButton
    {
        public const string URL = "ui://8y1sjbkp8mzpa0";

        public Controller c_button;
        public GImage m_anniu;
        public GImage m_bg;
        public GImage m_gray;
        public GTextField m_out;
        public @global.UI_anniu_WZ_TB_EGG m_Com;
        public GTextField m_select;
        public GTextField m_lock;
        public GTextField m_money;
        public GTextField m_yuan;
        public Transition t_OwnToSelect;
        public Transition t_OwnToBuy;
        public Transition t_SelectToOwn;
        public Transition t_SelectToBuy;
        public Transition t_BuyToOwn;
        public Transition t_BuyToSelect;
        public Transition t_OwnToLock;
        public Transition t_SelectToLock;
        public Transition t_LockToOwn;
        public Transition t_LockToSelect;
        public UI_AnimButtonCache()
        {
        }

        public static UI_AnimButtonCache CreateInstance()
        {
            return (UI_AnimButtonCache)UIPackage.CreateObject("game", "AnimButtonCache");
        }

        public override void ConstructFromXML(XML xml)
        {
            // This call must come first because it creates the children, controllers and
            // transitions that the index lookups below read. Until it runs, every field here is
            // null.
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // The indices follow the child order in the component's design. If a child is moved or
            // inserted there, these casts throw InvalidCastException or bind the wrong object.
            m_anniu = (GImage)GetChildAt(0);
            m_bg = (GImage)GetChildAt(1);
            m_gray = (GImage)GetChildAt(2);
            m_out = (GTextField)GetChildAt(3);
            m_Com = (@global.UI_anniu_WZ_TB_EGG)GetChildAt(4);
            m_select = (GTextField)GetChildAt(5);
            m_lock = (GTextField)GetChildAt(6);
            m_money = (GTextField)GetChildAt(7);
            m_yuan = (GTextField)GetChildAt(8);
            // Transitions are counted separately from children, so index 0 here is the first
            // transition, not child 0.
            t_OwnToSelect = GetTransitionAt(0);
            t_OwnToBuy = GetTransitionAt(1);
            t_SelectToOwn = GetTransitionAt(2);
            t_SelectToBuy = GetTransitionAt(3);
            t_BuyToOwn = GetTransitionAt(4);
            t_BuyToSelect = GetTransitionAt(5);
            t_OwnToLock = GetTransitionAt(6);
            t_SelectToLock = GetTransitionAt(7);
            t_LockToOwn = GetTransitionAt(8);
            t_LockToSelect = GetTransitionAt(9);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
