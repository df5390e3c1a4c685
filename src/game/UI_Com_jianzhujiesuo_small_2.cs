/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that binds a single UI_ProgressBar2 from child index 1
    /// once the base build has run. Dispose calls RemoveObserver on the default NotificationCenter
    /// for this object before the base teardown.
    /// </summary>
    public class UI_Com_jianzhujiesuo_small_2 : GComponent
    {
        public const string URL = "ui://8y1sjbkpls6xim";

        public UI_ProgressBar2 m_progress;
        public UI_Com_jianzhujiesuo_small_2()
        {
        }

        public static UI_Com_jianzhujiesuo_small_2 CreateInstance()
        {
            return (UI_Com_jianzhujiesuo_small_2)UIPackage.CreateObject("game", "Com_jianzhujiesuo_small_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 gets no field. If the child at index 1 is not created as UI_ProgressBar2,
            // this cast throws InvalidCastException.
            m_progress = (UI_ProgressBar2)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
