/*
 * Typed wrapper for the Btn_guankanshipin_b button in the "global" package. It binds controller 0
 * and a nested UI_anniu_guankanshipin_22 component at child 0, and unregisters from the default
 * NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_guankanshipin_b : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ombzvgi";

        public FairyGUI.Controller c_button;
        public UI_anniu_guankanshipin_22 m_Btn_anniu;

        public UI_Btn_guankanshipin_b()
        {
        }
        
        public static UI_Btn_guankanshipin_b CreateInstance()
        {
            return (UI_Btn_guankanshipin_b)FairyGUI.UIPackage.CreateObject("global", "Btn_guankanshipin_b");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Child 0 must be a UI_anniu_guankanshipin_22 here; any other nested type at that
            // position throws InvalidCastException.
            this.m_Btn_anniu = (UI_anniu_guankanshipin_22)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
