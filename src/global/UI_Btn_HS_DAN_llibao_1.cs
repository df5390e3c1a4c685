/*
 * Wraps the Btn_HS_DAN_llibao_1 button of the "global" package. CreateInstance creates it by name,
 * and after the base ConstructFromXML builds the item, the override caches the controller, one
 * image, three text fields and three transitions by index. Dispose unregisters from the default
 * NotificationCenter before the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_DAN_llibao_1 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8opulva9";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.GTextField m_title1;
    public FairyGUI.GTextField m_title2;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_llibao_1()
    {
    }

    public static UI_Btn_HS_DAN_llibao_1 CreateInstance()
    {
        return (UI_Btn_HS_DAN_llibao_1)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_llibao_1");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // Children 1, 2 and 3 must all be text fields, bound in that order to m_title, m_title1
        // and m_title2.
        m_title = (FairyGUI.GTextField)GetChildAt(1);
        m_title1 = (FairyGUI.GTextField)GetChildAt(2);
        m_title2 = (FairyGUI.GTextField)GetChildAt(3);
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
