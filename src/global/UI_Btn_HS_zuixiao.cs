/*
 * Wraps the Btn_HS_zuixiao button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches its controller, image child 0 and title text child
 * 1. Dispose unregisters from the default NotificationCenter before base.Dispose.
 */
namespace @global
{
public class UI_Btn_HS_zuixiao : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8orylx45";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_Btn_anniu;
    public FairyGUI.GTextField m_title;

    public UI_Btn_HS_zuixiao()
    {
    }

    public static UI_Btn_HS_zuixiao CreateInstance()
    {
        return (UI_Btn_HS_zuixiao)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_zuixiao");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        // The image field here is named m_Btn_anniu, not m_anniu_1.
        m_Btn_anniu = (FairyGUI.GImage)GetChildAt(0);
        m_title = (FairyGUI.GTextField)GetChildAt(1);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
