/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package holding a UI_tanchuang child and two transitions, t_IN
    /// and t_OUT, bound by index after the base build. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Bangzhuxinxi : GComponent
    {
        public const string URL = "ui://8y1sjbkpkqlt66";

        public UI_tanchuang m_shezhi;
        public Transition t_IN;
        public Transition t_OUT;
        public UI_Bangzhuxinxi()
        {
        }

        public static UI_Bangzhuxinxi CreateInstance()
        {
            return (UI_Bangzhuxinxi)UIPackage.CreateObject("game", "Bangzhuxinxi");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field. This cast needs child 1 to be a UI_tanchuang, or it throws
            // InvalidCastException.
            m_shezhi = (UI_tanchuang)GetChildAt(1);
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
