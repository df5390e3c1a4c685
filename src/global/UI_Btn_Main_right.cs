/*
 * Wraps the Btn_Main_right button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, an image, a GLoader and five
 * transitions by index. Dispose unregisters from the default NotificationCenter before the base
 * teardown.
 */
namespace @global
{
public class UI_Btn_Main_right : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8oyw87a0";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GLoader m_icon;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;
    public FairyGUI.Transition t_tishi;

    public UI_Btn_Main_right()
    {
    }

    public static UI_Btn_Main_right CreateInstance()
    {
        return (UI_Btn_Main_right)FairyGUI.UIPackage.CreateObject("global", "Btn_Main_right");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // Child 1 is a GLoader, not an image, so the content it shows can be set at run time.
        m_icon = (FairyGUI.GLoader)GetChildAt(1);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_zhankai = GetTransitionAt(2);
        t_xiaoshi = GetTransitionAt(3);
        // Transitions 0 to 4 map in order to toSmall, toNormal, zhankai, xiaoshi and tishi.
        t_tishi = GetTransitionAt(4);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
