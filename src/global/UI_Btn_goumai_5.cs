/*
 * Typed wrapper for the Btn_goumai_5 button of the "global" package. ConstructFromXML binds
 * controller 0 plus text fields at children 1 and 2, and Dispose removes the object from the
 * default NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_goumai_5 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8omwxa97";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;
        public FairyGUI.GTextField m_remainTime;

        public UI_Btn_goumai_5()
        {
        }
        
        public static UI_Btn_goumai_5 CreateInstance()
        {
            return (UI_Btn_goumai_5)FairyGUI.UIPackage.CreateObject("global", "Btn_goumai_5");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(1);
            // Children 1 and 2 are taken in order, so both fields rely on the package keeping
            // these two text fields right after child 0.
            this.m_remainTime = (FairyGUI.GTextField)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
