/*
 * Wraps the Btn_HS_DAN_6 button of the "global" package. CreateInstance creates it by name, and
 * once the base ConstructFromXML has built the item, the override stores its controller, image,
 * title text and three transitions in fields by index. Dispose unregisters from the default
 * NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_DAN_6 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ojhdsgb";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_6()
    {
    }

    public static UI_Btn_HS_DAN_6 CreateInstance()
    {
        return (UI_Btn_HS_DAN_6)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_6");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        // Every lookup depends on the order the package gives, so children and transitions must
        // keep these positions.
        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        m_title = (FairyGUI.GTextField)GetChildAt(1);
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
