/*
 * Binds the Btn_ahu button from the "global" package to fields. After base construction,
 * ConstructFromXML takes controller 0, the image at child 1 and transitions 2 and 3. Dispose
 * unregisters the object from the default NotificationCenter.
 */
namespace @global
{
    public class UI_Btn_ahu : FairyGUI.GButton
    {
        public const string URL = "ui://2ubyok8oc3e0g3";

        public FairyGUI.Controller c_button;
        public FairyGUI.GImage m_anniu_motuo;
        public FairyGUI.Transition t_dx;
        public FairyGUI.Transition t_dx2;

        public UI_Btn_ahu()
        {
        }
        
        public static UI_Btn_ahu CreateInstance()
        {
            return (UI_Btn_ahu)FairyGUI.UIPackage.CreateObject("global", "Btn_ahu");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.c_button = this.GetControllerAt(0);
            this.m_anniu_motuo = (FairyGUI.GImage)this.GetChildAt(1);
            // Child 0 and transitions 0 and 1 stay unbound, and these indices track the order
            // stored in the package.
            this.t_dx = this.GetTransitionAt(2);
            this.t_dx2 = this.GetTransitionAt(3);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
