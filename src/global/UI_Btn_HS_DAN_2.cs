/*
 * Wraps the Btn_HS_DAN_2 button of the "global" package. CreateInstance creates it by name, and
 * after the base ConstructFromXML builds the item, the override caches its controller, image,
 * title text and three transitions by index. Dispose unregisters the object from the default
 * NotificationCenter before the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_DAN_2 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8oqc0b4v";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_HS_DAN_2()
    {
    }

    public static UI_Btn_HS_DAN_2 CreateInstance()
    {
        return (UI_Btn_HS_DAN_2)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_2");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        // Base construction must come first, because these lookups read the children it creates.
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
