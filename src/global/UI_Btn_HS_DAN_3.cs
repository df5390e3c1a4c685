/*
 * Wraps the Btn_HS_DAN_3 button of the "global" package. CreateInstance creates it by name, and
 * the override binds only the controller, one image and four transitions after the base
 * ConstructFromXML has built them. Dispose unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_DAN_3 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ogbjn8s";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;

    public UI_Btn_HS_DAN_3()
    {
    }

    public static UI_Btn_HS_DAN_3 CreateInstance()
    {
        return (UI_Btn_HS_DAN_3)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_3");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        // No text field is bound; child 0 alone is cached.
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_zhankai = GetTransitionAt(2);
        t_xiaoshi = GetTransitionAt(3);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
