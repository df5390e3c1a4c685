/*
 * Wraps the Btn_Moto_2 button of the "global" package. CreateInstance creates it by name, and
 * after base construction the override caches the controller, image child 0, a text field and four
 * transitions by index. Dispose unregisters from the default NotificationCenter before
 * base.Dispose.
 */
namespace @global
{
public class UI_Btn_Moto_2 : FairyGUI.GButton
{
    public const string URL = "ui://2ubyok8orno59a";

    public FairyGUI.Controller c_button;
    public FairyGUI.GImage m_anniu_1;
    public FairyGUI.GTextField m_value;
    public FairyGUI.Transition t_toSmall;
    public FairyGUI.Transition t_toNormal;
    public FairyGUI.Transition t_zhankai;
    public FairyGUI.Transition t_xiaoshi;

    public UI_Btn_Moto_2()
    {
    }

    public static UI_Btn_Moto_2 CreateInstance()
    {
        return (UI_Btn_Moto_2)FairyGUI.UIPackage.CreateObject("global", "Btn_Moto_2");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        c_button = GetControllerAt(0);
        m_anniu_1 = (FairyGUI.GImage)GetChildAt(0);
        // m_value reads child 2, skipping child 1, which gets no field; that child must be a text
        // field for the cast to succeed.
        m_value = (FairyGUI.GTextField)GetChildAt(2);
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
