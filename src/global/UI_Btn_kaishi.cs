/*
 * Typed wrapper for the Btn_kaishi button of the "global" package. It binds controller 0 and
 * images at children 0 and 2, and cleans up its NotificationCenter registration in Dispose.
 */
namespace @global
{
    public class UI_Btn_kaishi : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8ow1o822";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_kaishi;
        public FairyGUI.GImage m_videoMark;

        public UI_Btn_kaishi()
        {
        }
        
        public static UI_Btn_kaishi CreateInstance()
        {
            return (UI_Btn_kaishi)FairyGUI.UIPackage.CreateObject("global", "Btn_kaishi");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_kaishi = (FairyGUI.GImage)this.GetChildAt(0);
            // Child 1 is skipped, so m_videoMark depends on exactly one child sitting between it
            // and the first image.
            this.m_videoMark = (FairyGUI.GImage)this.GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
