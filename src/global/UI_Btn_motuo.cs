/*
 * Typed wrapper for the Btn_motuo button of the "global" package. It binds controller 0 and the
 * image at child 0, and removes itself from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_motuo : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ogisk9p";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_motuo;

        public UI_Btn_motuo()
        {
        }
        
        public static UI_Btn_motuo CreateInstance()
        {
            return (UI_Btn_motuo)FairyGUI.UIPackage.CreateObject("global", "Btn_motuo");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Here the image is child 0, whereas UI_Btn_ahu reads its field of the same name from
            // child 1.
            this.m_anniu_motuo = (FairyGUI.GImage)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
