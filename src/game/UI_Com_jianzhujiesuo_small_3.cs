/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package whose one field is a UI_ProgressBar2 looked up at child
    /// index 1 after the base build. Dispose calls RemoveObserver on the default NotificationCenter
    /// for this object before the base teardown.
    /// </summary>
    public class UI_Com_jianzhujiesuo_small_3 : GComponent
    {
        public const string URL = "ui://8y1sjbkprhtouk5";

        public UI_ProgressBar2 m_progress;
        public UI_Com_jianzhujiesuo_small_3()
        {
        }

        public static UI_Com_jianzhujiesuo_small_3 CreateInstance()
        {
            return (UI_Com_jianzhujiesuo_small_3)UIPackage.CreateObject("game", "Com_jianzhujiesuo_small_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This lookup skips child 0. The cast throws InvalidCastException unless child 1 is
            // created as UI_ProgressBar2.
            m_progress = (UI_ProgressBar2)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
