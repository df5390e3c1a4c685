/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// Label with no extra bindings; title and icon come from GLabel.
    /// </summary>
    public class UI_Com_help : GLabel
    {
        public const string URL = "ui://8y1sjbkp7qc1ga";

        public UI_Com_help()
        {
        }

        public static UI_Com_help CreateInstance()
        {
            return (UI_Com_help)UIPackage.CreateObject("game", "Com_help");
        }

        /// <summary>
        /// Only the base parse runs.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
        /// <summary>
        /// Unregisters this label from notifications before disposal.
        /// </summary>
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
