/*
 * Wraps the Btn_HS_TB_WZ_EGG button of the "global" package. CreateInstance creates it by name,
 * and after base construction the override caches the controller, a nested UI_Btn_HS_TB_TZ_egg at
 * child 0, and one transition. Dispose unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_TB_WZ_EGG : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ogvkg7u";

    public FairyGUI.Controller c_button;
    public UI_Btn_HS_TB_TZ_egg m_Btn_HS;
    public FairyGUI.Transition t_teach_shake;

    public UI_Btn_HS_TB_WZ_EGG()
    {
    }

    public static UI_Btn_HS_TB_WZ_EGG CreateInstance()
    {
        return (UI_Btn_HS_TB_WZ_EGG)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_WZ_EGG");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_Btn_HS = (UI_Btn_HS_TB_TZ_egg)GetChildAt(0);
        // Only transition index 2 is bound; transitions 0 and 1 have no field.
        t_teach_shake = GetTransitionAt(2);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
