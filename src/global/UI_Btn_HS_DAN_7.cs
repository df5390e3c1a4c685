/*
 * Wraps the Btn_HS_DAN_7 button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, image child 0, a nested
 * UI_anniu_WZ_TB_Day component and three transitions. Dispose unregisters from the default
 * NotificationCenter before base.Dispose.
 */
namespace @global
{
public class UI_Btn_HS_DAN_7 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8oro59um8";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public UI_anniu_WZ_TB_Day m_Com;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_7()
    {
    }

    public static UI_Btn_HS_DAN_7 CreateInstance()
    {
        return (UI_Btn_HS_DAN_7)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_7");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // Child 1 must be built as the UI_anniu_WZ_TB_Day class for this cast to succeed.
        m_Com = (UI_anniu_WZ_TB_Day)GetChildAt(1);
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
