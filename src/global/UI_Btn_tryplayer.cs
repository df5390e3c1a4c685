/*
 * Typed wrapper for the Btn_tryplayer button of the "global" package. It binds controller 0 and a
 * loader at child 2, and unregisters from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_tryplayer : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oq9x2umw";

        public FairyGUI.Controller c_button;
        public FairyGUI.GLoader m_icon;

        public UI_Btn_tryplayer()
        {
        }
        
        public static UI_Btn_tryplayer CreateInstance()
        {
            return (UI_Btn_tryplayer)FairyGUI.UIPackage.CreateObject("global", "Btn_tryplayer");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Children 0 and 1 are left unbound, and the loader must stay third in the package
            // child order.
            this.m_icon = (FairyGUI.GLoader)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
