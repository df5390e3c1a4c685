/*
 * Typed binding for the Btn_Pingjia_close button of the "global" package. It exposes only
 * controller 0, and Dispose removes it from the default NotificationCenter before the base
 * disposal.
 */
namespace @global
{
    public class UI_Btn_Pingjia_close : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8omsphg2";

        public FairyGUI.Controller c_button;

        public UI_Btn_Pingjia_close()
        {
        }
        
        public static UI_Btn_Pingjia_close CreateInstance()
        {
            // The explicit cast throws InvalidCastException if the object built under this name is
            // not this class.
            return (UI_Btn_Pingjia_close)FairyGUI.UIPackage.CreateObject("global", "Btn_Pingjia_close");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
