using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A FairyGUI component created from the AirplaneUI item in the game package. ConstructFromXML
    /// stores the child at index 1 and the first two transitions, and Dispose removes the component
    /// from the default notification center before base teardown.
    /// </summary>
    public class UI_AirplaneUI : GComponent
    {
        public const string URL = "ui://8y1sjbkpn4dgulz";

        public UI_airplane m_com_airplane;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_AirplaneUI CreateInstance()
        {
            // The cast throws if the package object is not of this type.
            return (UI_AirplaneUI)UIPackage.CreateObject("game", "AirplaneUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child at index 0 is not kept, and index 1 must be a UI_airplane for the cast to
            // succeed.
            m_com_airplane = (UI_airplane)GetChildAt(1);
            // The transitions are taken by position, so reordering them in the package would swap
            // t_IN and t_OUT.
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            // Observer removal comes before base.Dispose, while the component is still whole.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
