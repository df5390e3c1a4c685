/*
 * Typed wrapper for the Btn_egg_2 button of the "global" package. ConstructFromXML binds
 * controller 0, the image at child 0 and transition 2 as t_tishi, and Dispose unregisters from the
 * default NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_egg_2 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ot4177x";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_niudanji;
        public FairyGUI.Transition t_tishi;

        public UI_Btn_egg_2()
        {
        }
        
        public static UI_Btn_egg_2 CreateInstance()
        {
            return (UI_Btn_egg_2)FairyGUI.UIPackage.CreateObject("global", "Btn_egg_2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_niudanji = (FairyGUI.GImage)this.GetChildAt(0);
            // Only the transition at index 2 gets a field; transitions 0 and 1 are left unbound.
            this.t_tishi = this.GetTransitionAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
