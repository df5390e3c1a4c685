/*
 * Wraps the Btn_HS_DAN_10 button of the "global" package. CreateInstance creates it by name, and
 * the base ConstructFromXML builds its children, controller and transitions. The override then
 * stores them in typed fields by index, and Dispose unregisters from the default
 * NotificationCenter before the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_DAN_10 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8os82jumt";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public UI_anniu_WZ_TB_JZGG m_Com;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_10()
    {
    }

    public static UI_Btn_HS_DAN_10 CreateInstance()
    {
        return (UI_Btn_HS_DAN_10)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_10");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // Child 1 must be created as the UI_anniu_WZ_TB_JZGG class, or this cast throws.
        m_Com = (UI_anniu_WZ_TB_JZGG)GetChildAt(1);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        // Three transitions are bound, at indices 0 to 2.
        t_tishi = GetTransitionAt(2);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
