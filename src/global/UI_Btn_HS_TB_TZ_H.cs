/*
 * Wraps Btn_HS_TB_TZ_H from the "global" package as a plain GComponent, with no button controller.
 * CreateInstance creates it by name, the override caches child 0 as an image, and Dispose
 * unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_TB_TZ_H : FairyGUI.GComponent
{
    public const string URL = "ui://2ubyok8ohm043y";

    public FairyGUI.GImage m_anniu_huanganniu;

    public UI_Btn_HS_TB_TZ_H()
    {
    }

    public static UI_Btn_HS_TB_TZ_H CreateInstance()
    {
        return (UI_Btn_HS_TB_TZ_H)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_TZ_H");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        m_anniu_huanganniu = (FairyGUI.GImage)GetChildAt(0);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
