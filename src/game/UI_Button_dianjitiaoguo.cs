/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A component from the "game" package that binds only its first child, as a text field, after
    /// the base build. Dispose calls RemoveObserver on the default NotificationCenter for this
    /// object before the base teardown.
    /// </summary>
    public class UI_Button_dianjitiaoguo : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulu";

        public GTextField m_title;
        public UI_Button_dianjitiaoguo()
        {
        }

        public static UI_Button_dianjitiaoguo CreateInstance()
        {
            return (UI_Button_dianjitiaoguo)UIPackage.CreateObject("game", "Button_dianjitiaoguo");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This throws InvalidCastException if child 0 is not a text field.
            m_title = (GTextField)GetChildAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
