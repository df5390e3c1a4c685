/*
 * Typed wrapper for the Btn_removeAd button in the "global" package. ConstructFromXML binds
 * controller 0 and text fields at children 1 and 3, and Dispose unregisters from the default
 * NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_removeAd : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8omwxa94";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_Text_zhi;
        public FairyGUI.GTextField m_Text_zhi2;

        public UI_Btn_removeAd()
        {
        }
        
        public static UI_Btn_removeAd CreateInstance()
        {
            return (UI_Btn_removeAd)FairyGUI.UIPackage.CreateObject("global", "Btn_removeAd");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_Text_zhi = (FairyGUI.GTextField)this.GetChildAt(1);
            // Children 0 and 2 are skipped, so each text field depends on its exact position in
            // the package child order.
            this.m_Text_zhi2 = (FairyGUI.GTextField)this.GetChildAt(3);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
