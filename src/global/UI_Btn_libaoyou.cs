/*
 * Typed wrapper for the Btn_libaoyou button in the "global" package. ConstructFromXML binds
 * controller 0, the image at child 0 and transitions 0 and 1 as t_toSmall and t_toNormal. Dispose
 * unregisters from the default NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_libaoyou : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8okir68w";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_1;
        public FairyGUI.Transition t_toSmall;
        public FairyGUI.Transition t_toNormal;

        public UI_Btn_libaoyou()
        {
        }
        
        public static UI_Btn_libaoyou CreateInstance()
        {
            return (UI_Btn_libaoyou)FairyGUI.UIPackage.CreateObject("global", "Btn_libaoyou");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_1 = (FairyGUI.GImage)this.GetChildAt(0);
            this.t_toSmall = this.GetTransitionAt(0);
            // Transitions are bound by position, 0 then 1, the same indices that UI_Btn_libaozuo
            // and UI_Btn_Moto_3 use for their fields of these names.
            this.t_toNormal = this.GetTransitionAt(1);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
