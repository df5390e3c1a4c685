/*
 * Typed wrapper for the Btn_feifei button in the "global" package. It exposes controller 0 and a
 * loader at child 0, and removes itself from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_feifei : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ogisk9q";

        public FairyGUI.Controller c_button;
        public FairyGUI.GLoader m_anniu_feifei;

        public UI_Btn_feifei()
        {
        }
        
        public static UI_Btn_feifei CreateInstance()
        {
            return (UI_Btn_feifei)FairyGUI.UIPackage.CreateObject("global", "Btn_feifei");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // Child 0 is cast to GLoader rather than GImage, so the layout must keep a loader at
            // that position.
            this.m_anniu_feifei = (FairyGUI.GLoader)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
