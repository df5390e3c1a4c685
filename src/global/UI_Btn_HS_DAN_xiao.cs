/*
 * Wraps the Btn_HS_DAN_xiao button of the "global" package. CreateInstance creates it by name, and
 * the override caches its controller, image, title text and only two transitions after base
 * construction. Dispose unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_DAN_xiao : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ot41780";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;

    public UI_Btn_HS_DAN_xiao()
    {
    }

    public static UI_Btn_HS_DAN_xiao CreateInstance()
    {
        return (UI_Btn_HS_DAN_xiao)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_xiao");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        m_title = (FairyGUI.GTextField)GetChildAt(1);
        t_toSmall = GetTransitionAt(0);
        // Only transitions 0 and 1 are bound; any later transitions have no field.
        t_toNormal = GetTransitionAt(1);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
