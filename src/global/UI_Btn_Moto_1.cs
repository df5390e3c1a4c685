/*
 * Wraps the Btn_Moto_1 button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, two images and four transitions by
 * index. Dispose unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_Moto_1 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8orno599";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GImage m_title;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;

    public UI_Btn_Moto_1()
    {
    }

    public static UI_Btn_Moto_1 CreateInstance()
    {
        return (UI_Btn_Moto_1)FairyGUI.UIPackage.CreateObject("global", "Btn_Moto_1");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // m_title is an image taken from child 2, not a text field, and child 1 gets no field, so
        // setting text through it is not possible.
        m_title = (FairyGUI.GImage)GetChildAt(2);
        t_toSmall = GetTransitionAt(0);
        t_toNormal = GetTransitionAt(1);
        t_zhankai = GetTransitionAt(2);
        t_xiaoshi = GetTransitionAt(3);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
