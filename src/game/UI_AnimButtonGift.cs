/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// Wraps a button from the "game" package and binds its first controller, one image and one
    /// transition by index once GButton has built them. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object first.
    /// </summary>
    public class UI_AnimButtonGift : GButton
    {
        public const string URL = "ui://8y1sjbkps82jumm";

        public Controller c_button;
        public GImage m_anniu_feifei;
        public Transition t_tishi;
        public UI_AnimButtonGift()
        {
        }

        public static UI_AnimButtonGift CreateInstance()
        {
            return (UI_AnimButtonGift)UIPackage.CreateObject("game", "AnimButtonGift");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Child 0 and transitions 0 and 1 get no field, and only the indices named here are
            // bound. Code that needs the others must use GetChildAt or GetTransitionAt.
            m_anniu_feifei = (GImage)GetChildAt(1);
            t_tishi = GetTransitionAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
