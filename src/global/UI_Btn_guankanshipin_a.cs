/*
 * Typed wrapper for the Btn_guankanshipin_a button in the "global" package. It binds controller 0
 * and a nested UI_anniu_guankanshipin_3 component at child 0, and removes itself from the default
 * NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_guankanshipin_a : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8omwxa91";

        public FairyGUI.Controller c_button;
        public UI_anniu_guankanshipin_3 m_Btn_anniu;

        public UI_Btn_guankanshipin_a()
        {
        }
        
        public static UI_Btn_guankanshipin_a CreateInstance()
        {
            return (UI_Btn_guankanshipin_a)FairyGUI.UIPackage.CreateObject("global", "Btn_guankanshipin_a");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Unlike UI_Btn_guankanshipin, this button casts child 0 to UI_anniu_guankanshipin_3,
            // so the nested component type in the package must match.
            this.m_Btn_anniu = (UI_anniu_guankanshipin_3)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
