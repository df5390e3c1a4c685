/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that binds one field, a UI_ProgressBar2 at child index
    /// 1, after the base build. Dispose calls RemoveObserver on the default NotificationCenter for
    /// this object before the base teardown.
    /// </summary>
    public class UI_Com_jianzhujiesuo_2 : GComponent
    {
        public const string URL = "ui://8y1sjbkpls6xip";

        public UI_ProgressBar2 m_progress;
        public UI_Com_jianzhujiesuo_2()
        {
        }

        public static UI_Com_jianzhujiesuo_2 CreateInstance()
        {
            return (UI_Com_jianzhujiesuo_2)UIPackage.CreateObject("game", "Com_jianzhujiesuo_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field. If child 1 is not created as UI_ProgressBar2, this cast throws
            // InvalidCastException.
            m_progress = (UI_ProgressBar2)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
