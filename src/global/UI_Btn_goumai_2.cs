/*
 * Typed wrapper for the Btn_goumai_2 button in the "global" package. It binds controller 0 and the
 * text field at child 1, and unregisters from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_goumai_2 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oeg1k5v";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;

        public UI_Btn_goumai_2()
        {
        }
        
        public static UI_Btn_goumai_2 CreateInstance()
        {
            return (UI_Btn_goumai_2)FairyGUI.UIPackage.CreateObject("global", "Btn_goumai_2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Child 0 is not bound; the title is the second child in the package layout.
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(1);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
