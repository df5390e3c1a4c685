/*
 * Binds the Btn_goumai_6 button of the "global" package, giving typed access to controller 0 and
 * to two text fields at children 1 and 2. Dispose unregisters it from the default
 * NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_goumai_6 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8opulva8";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;
        public FairyGUI.GTextField m_title2;

        public UI_Btn_goumai_6()
        {
        }
        
        public static UI_Btn_goumai_6 CreateInstance()
        {
            return (UI_Btn_goumai_6)FairyGUI.UIPackage.CreateObject("global", "Btn_goumai_6");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(1);
            // m_title2 is the child right after m_title, and child 0 stays unbound.
            this.m_title2 = (FairyGUI.GTextField)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
