/*
 * Typed wrapper for the Btn_goumai button of the "global" package. It binds only controller 0 and
 * clears its NotificationCenter registration before FairyGUI disposal.
 */
namespace @global
{
    public class UI_Btn_goumai : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oxzq93e";

        public FairyGUI.Controller c_button;

        public UI_Btn_goumai()
        {
        }
        
        public static UI_Btn_goumai CreateInstance()
        {
            return (UI_Btn_goumai)FairyGUI.UIPackage.CreateObject("global", "Btn_goumai");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
        }
        
        public override void Dispose()
        {
            // Observer removal happens before base.Dispose tears down the component.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
