/*
 * Wraps the Btn_HS_DAN_9 button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, two images, a nested
 * UI_anniu_WZ_TB_EGG_New component and four transitions by index. Dispose unregisters from the
 * default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_DAN_9 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8os82jumr";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public UI_anniu_WZ_TB_EGG_New m_Com;
    public FairyGUI.GImage m_icon2;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;
    public FairyGUI.Transition t_mianfei11;

    public UI_Btn_HS_DAN_9()
    {
    }

    public static UI_Btn_HS_DAN_9 CreateInstance()
    {
        return (UI_Btn_HS_DAN_9)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_9");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        // Child lookups start at 1 here, so child 0 has no field; m_anniu_1 is the second child,
        // and m_Com and m_icon2 follow at 2 and 3.
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(1);
        m_Com = (UI_anniu_WZ_TB_EGG_New)GetChildAt(2);
        m_icon2 = (FairyGUI.GImage)GetChildAt(3);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_tishi = GetTransitionAt(2);
        // The fourth transition, index 3, goes to t_mianfei11.
        t_mianfei11 = GetTransitionAt(3);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
