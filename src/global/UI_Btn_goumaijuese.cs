/*
 * Typed wrapper for the Btn_goumaijuese button of the "global" package. ConstructFromXML binds
 * controller 0 and three images at children 0, 1 and 2. Dispose unregisters from the default
 * NotificationCenter before base disposal.
 */
namespace @global
{
    public class UI_Btn_goumaijuese : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8olkpv6d";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_haidaoIcon;
        public FairyGUI.GImage m_konglongIcon;
        public FairyGUI.GImage m_annniu_goumaijuese;

        public UI_Btn_goumaijuese()
        {
        }
        
        public static UI_Btn_goumaijuese CreateInstance()
        {
            return (UI_Btn_goumaijuese)FairyGUI.UIPackage.CreateObject("global", "Btn_goumaijuese");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // The three images are the first three children in order. Reordering them in the
            // package would swap which field holds which image without any error, because all
            // three are GImage.
            this.m_haidaoIcon = (FairyGUI.GImage)this.GetChildAt(0);
            this.m_konglongIcon = (FairyGUI.GImage)this.GetChildAt(1);
            this.m_annniu_goumaijuese = (FairyGUI.GImage)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
