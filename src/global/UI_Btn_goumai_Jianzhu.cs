/*
 * Typed wrapper for the Btn_goumai_Jianzhu button in the "global" package. It binds controller 0,
 * a text field at child 1 and a loader at child 2, and cleans up its NotificationCenter
 * registration in Dispose.
 */
namespace @global
{
    public class UI_Btn_goumai_Jianzhu : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ogps7ad";

        public FairyGUI.Controller c_button;
        public FairyGUI.GTextField m_title;
        public FairyGUI.GLoader m_icon;

        public UI_Btn_goumai_Jianzhu()
        {
        }
        
        public static UI_Btn_goumai_Jianzhu CreateInstance()
        {
            return (UI_Btn_goumai_Jianzhu)FairyGUI.UIPackage.CreateObject("global", "Btn_goumai_Jianzhu");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_title = (FairyGUI.GTextField)this.GetChildAt(1);
            // The loader at child 2 is cast directly, so changing that child's type in the package
            // makes this line throw.
            this.m_icon = (FairyGUI.GLoader)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
