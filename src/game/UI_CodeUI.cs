/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that binds a nested UI_duimianma, a text field and the
    /// transitions t_IN and t_OUT by index after the base build. Dispose calls RemoveObserver on
    /// the default NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_CodeUI : GComponent
    {
        public const string URL = "ui://8y1sjbkpnz43ak";

        public UI_duimianma m_DuiHuanMa;
        public GTextField m_title;
        public Transition t_IN;
        public Transition t_OUT;
        public UI_CodeUI()
        {
        }

        public static UI_CodeUI CreateInstance()
        {
            return (UI_CodeUI)UIPackage.CreateObject("game", "CodeUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 gets no field. Child binding begins at index 1, while transition binding
            // begins at 0.
            m_DuiHuanMa = (UI_duimianma)GetChildAt(1);
            m_title = (GTextField)GetChildAt(2);
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
