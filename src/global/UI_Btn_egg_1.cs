/*
 * Typed wrapper for the Btn_egg_1 button in the "global" package. It binds controller 0, an image
 * at child 0 and a nested UI_anniu_WZ_TB component at child 1, and cleans up its
 * NotificationCenter registration in Dispose.
 */
namespace @global
{
    public class UI_Btn_egg_1 : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oeegr6l";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_niudanji;
        public UI_anniu_WZ_TB m_Com;

        public UI_Btn_egg_1()
        {
        }
        
        public static UI_Btn_egg_1 CreateInstance()
        {
            return (UI_Btn_egg_1)FairyGUI.UIPackage.CreateObject("global", "Btn_egg_1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_niudanji = (FairyGUI.GImage)this.GetChildAt(0);
            // This cast succeeds only if child 1 is a UI_anniu_WZ_TB; otherwise it throws
            // InvalidCastException.
            this.m_Com = (UI_anniu_WZ_TB)this.GetChildAt(1);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
