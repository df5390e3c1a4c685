/*
 * Typed wrapper for the Btn_mianfeishiwan button in the "global" package. It binds controller 0
 * and a nested UI_anniu_guankanshipin_2 component at child 0, and unregisters from the default
 * NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_mianfeishiwan : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oaa6ug5";

        public FairyGUI.Controller c_button;
        public UI_anniu_guankanshipin_2 m_Btn_anniu;

        public UI_Btn_mianfeishiwan()
        {
        }
        
        public static UI_Btn_mianfeishiwan CreateInstance()
        {
            return (UI_Btn_mianfeishiwan)FairyGUI.UIPackage.CreateObject("global", "Btn_mianfeishiwan");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // This uses the same nested type as UI_Btn_guankanshipin, so child 0 must be a
            // UI_anniu_guankanshipin_2 or the cast throws.
            this.m_Btn_anniu = (UI_anniu_guankanshipin_2)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
