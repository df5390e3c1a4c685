/*
 * Typed wrapper for the Btn_huodong button of the "global" package. It binds controller 0 and the
 * image at child 0, and removes itself from the default NotificationCenter on Dispose.
 */
namespace @global
{
    public class UI_Btn_huodong : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8olkpv6e";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_annniu_huodong;

        public UI_Btn_huodong()
        {
        }
        
        public static UI_Btn_huodong CreateInstance()
        {
            return (UI_Btn_huodong)FairyGUI.UIPackage.CreateObject("global", "Btn_huodong");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            // This index lookup depends on the image staying the first child in the package
            // layout.
            this.m_annniu_huodong = (FairyGUI.GImage)this.GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
