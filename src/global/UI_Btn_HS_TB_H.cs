/*
 * Wraps the Btn_HS_TB_H button of the "global" package, created by name in CreateInstance. After
 * base construction only its first controller is cached, and Dispose unregisters from the default
 * NotificationCenter before base.Dispose.
 */
namespace @global
{
public class UI_Btn_HS_TB_H : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8ohm0440";

    public FairyGUI.Controller c_button;

    public UI_Btn_HS_TB_H()
    {
    }

    public static UI_Btn_HS_TB_H CreateInstance()
    {
        return (UI_Btn_HS_TB_H)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_H");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
