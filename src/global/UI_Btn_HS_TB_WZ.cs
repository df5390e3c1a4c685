/*
 * Wraps the Btn_HS_TB_WZ button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches its controller and child 0. Dispose unregisters from
 * the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_TB_WZ : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ohm043u";

    public FairyGUI.Controller c_button;
    public FairyGUI.GComponent m_Btn_HS_TZ_1;

    public UI_Btn_HS_TB_WZ()
    {
    }

    public static UI_Btn_HS_TB_WZ CreateInstance()
    {
        return (UI_Btn_HS_TB_WZ)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_WZ");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        // Child 0 is held as a plain GComponent, so the fields of any generated class it belongs
        // to need a further cast.
        m_Btn_HS_TZ_1 = (FairyGUI.GComponent)GetChildAt(0);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
