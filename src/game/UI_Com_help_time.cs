/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package with no bound children; only its first transition,
    /// t_cooldown, is stored after the base build. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_Com_help_time : GComponent
    {
        public const string URL = "ui://8y1sjbkp7qc1gg";

        public Transition t_cooldown;
        public UI_Com_help_time()
        {
        }

        public static UI_Com_help_time CreateInstance()
        {
            return (UI_Com_help_time)UIPackage.CreateObject("game", "Com_help_time");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This is read only after the base call, because that call creates the transition
            // list.
            t_cooldown = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
