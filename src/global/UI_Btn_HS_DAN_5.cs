/*
 * Wraps the Btn_HS_DAN_5 button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, an image, two text fields and four
 * transitions by index. Dispose unregisters from the default NotificationCenter before the base
 * teardown.
 */
namespace @global
{
public class UI_Btn_HS_DAN_5 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8oa48598";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.GTextField m_cooldown;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;

    public UI_Btn_HS_DAN_5()
    {
    }

    public static UI_Btn_HS_DAN_5 CreateInstance()
    {
        return (UI_Btn_HS_DAN_5)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_5");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        m_title = (FairyGUI.GTextField)GetChildAt(1);
        // m_cooldown reads child 3, not 2; child 2 gets no field, so reach it through GetChildAt
        // if needed.
        m_cooldown = (FairyGUI.GTextField)GetChildAt(3);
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
