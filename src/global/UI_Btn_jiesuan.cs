/*
 * Typed wrapper for the Btn_jiesuan button in the "global" package. ConstructFromXML binds
 * controller 0, an image at child 0 and a loader at child 1, and Dispose unregisters from the
 * default NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_jiesuan : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8osyhaao";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_renwu;
        public FairyGUI.GLoader m_icon;

        public UI_Btn_jiesuan()
        {
        }
        
        public static UI_Btn_jiesuan CreateInstance()
        {
            return (UI_Btn_jiesuan)FairyGUI.UIPackage.CreateObject("global", "Btn_jiesuan");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_renwu = (FairyGUI.GImage)this.GetChildAt(0);
            // Child 1 is cast to GLoader, so the package must keep a loader directly after the
            // image at child 0.
            this.m_icon = (FairyGUI.GLoader)this.GetChildAt(1);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
