/*
 * Wraps the Btn_HS_DAN_1 button from the "global" FairyGUI package in typed fields. CreateInstance
 * asks UIPackage for the item by name. The base ConstructFromXML builds its children, controller
 * and transitions, and the override then caches them by index. Dispose unregisters the object from
 * the default NotificationCenter before the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_DAN_1 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8orxg24p";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_title;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;

    public UI_Btn_HS_DAN_1()
    {
    }

    public static UI_Btn_HS_DAN_1 CreateInstance()
    {
        // The cast assumes the package item is built as this class; otherwise the call throws
        // InvalidCastException.
        return (UI_Btn_HS_DAN_1)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_DAN_1");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        // Indices follow the item's order in the package, so reordering children or transitions
        // there changes what each field holds.
        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        m_title = (FairyGUI.GTextField)GetChildAt(1);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_zhankai = GetTransitionAt(2);
        t_xiaoshi = GetTransitionAt(3);
    }

public override void Dispose()
{
	// RemoveObserver runs before base.Dispose, while the component is still whole.
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
