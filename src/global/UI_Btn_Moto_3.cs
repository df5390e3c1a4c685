/*
 * Binds the Btn_Moto_3 button from the "global" package to typed fields. CreateInstance builds it
 * through the package. ConstructFromXML runs when the component is built from its package data and
 * looks up one controller, two text fields and four transitions by position. Dispose calls
 * RemoveObserver on the default NotificationCenter before the base disposal runs.
 */
namespace @global
{
    public class UI_Btn_Moto_3 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ogisk9o";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;
        public FairyGUI.GTextField m_cooldown;
        public FairyGUI.Transition t_toSmall;
        public FairyGUI.Transition t_toNormal;
        public FairyGUI.Transition t_zhankai;
        public FairyGUI.Transition t_xiaoshi;

        public UI_Btn_Moto_3()
        {
        }
        
        public static UI_Btn_Moto_3 CreateInstance()
        {
            return (UI_Btn_Moto_3)FairyGUI.UIPackage.CreateObject("global", "Btn_Moto_3");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Children 0 and 1 are left unbound. These indices must follow the child order stored
            // in the package, or a cast throws or picks the wrong child.
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(2);
            this.m_cooldown = (FairyGUI.GTextField)this.GetChildAt(3);
            this.t_toSmall = this.GetTransitionAt(0);
            this.t_toNormal = this.GetTransitionAt(1);
            this.t_zhankai = this.GetTransitionAt(2);
            this.t_xiaoshi = this.GetTransitionAt(3);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
