/*
 * Typed wrapper for the Btn_goumaijuese_2 button in the "global" package. It exposes controller 0
 * and the image at child 0, and removes itself from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_goumaijuese_2 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oig23af";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_annniu_goumaijuese;

        public UI_Btn_goumaijuese_2()
        {
        }
        
        public static UI_Btn_goumaijuese_2 CreateInstance()
        {
            // Creates the component by package and item name, not by the URL constant above.
            return (UI_Btn_goumaijuese_2)FairyGUI.UIPackage.CreateObject("global", "Btn_goumaijuese_2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_annniu_goumaijuese = (FairyGUI.GImage)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
