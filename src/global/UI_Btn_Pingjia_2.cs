/*
 * Typed binding for the Btn_Pingjia_2 button in the "global" package. CreateInstance builds it,
 * ConstructFromXML fills c_button and m_title by index, and Dispose drops its NotificationCenter
 * registration before FairyGUI disposal.
 */
namespace @global
{
    public class UI_Btn_Pingjia_2 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8omsphg1";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;

        public UI_Btn_Pingjia_2()
        {
        }
        
        public static UI_Btn_Pingjia_2 CreateInstance()
        {
            return (UI_Btn_Pingjia_2)FairyGUI.UIPackage.CreateObject("global", "Btn_Pingjia_2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Child 0 must stay a text field in the package layout, or this explicit cast throws
            // InvalidCastException.
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
