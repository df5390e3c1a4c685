/*
 * Wraps Btn_HS_TB_TZ_my from the "global" package as a plain GComponent. CreateInstance creates it
 * by name, and the override caches image child 0 and a nested UI_anniu_WZ_TB_xiao at child 1.
 * Dispose unregisters from the default NotificationCenter first.
 */
namespace @global
{
public class UI_Btn_HS_TB_TZ_my : FairyGUI.GComponent
{
    public const string URL = "ui://2ubyok8onzgu5z";

    public FairyGUI.GImage m_anniu;
    public UI_anniu_WZ_TB_xiao m_Com;

    public UI_Btn_HS_TB_TZ_my()
    {
    }

    public static UI_Btn_HS_TB_TZ_my CreateInstance()
    {
        return (UI_Btn_HS_TB_TZ_my)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_TZ_my");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        m_anniu = (FairyGUI.GImage)GetChildAt(0);
        m_Com = (UI_anniu_WZ_TB_xiao)GetChildAt(1);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
