/*
 * Wraps the Btn_HS_DAN_4 button of the "global" package. CreateInstance creates it by name, and
 * the override caches its controller, image child 0 and transitions 0 to 2 after base
 * construction. Dispose unregisters from the default NotificationCenter before base.Dispose.
 */
namespace @global
{
public class UI_Btn_HS_DAN_4 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ogbjn8u";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_4()
    {
    }

    public static UI_Btn_HS_DAN_4 CreateInstance()
    {
        return (UI_Btn_HS_DAN_4)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_4");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        // A child of another type at index 0 makes this cast throw.
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_tishi = GetTransitionAt(2);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
