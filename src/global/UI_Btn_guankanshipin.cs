/*
 * Typed wrapper for the Btn_guankanshipin button in the "global" package. It binds controller 0
 * and a nested UI_anniu_guankanshipin_2 component at child 0, and unregisters from the default
 * NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_guankanshipin : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oeq7o4a";

        public FairyGUI.Controller c_button;
        public UI_anniu_guankanshipin_2 m_Btn_anniu;

        public UI_Btn_guankanshipin()
        {
        }
        
        public static UI_Btn_guankanshipin CreateInstance()
        {
            return (UI_Btn_guankanshipin)FairyGUI.UIPackage.CreateObject("global", "Btn_guankanshipin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // The cast holds only if child 0 is a UI_anniu_guankanshipin_2, the same nested type
            // that UI_Btn_mianfeishiwan binds.
            this.m_Btn_anniu = (UI_anniu_guankanshipin_2)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
