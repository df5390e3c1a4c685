/*
 * Wraps Btn_HS_TB_TZ_egg from the "global" package as a plain GComponent. CreateInstance creates
 * it by name, and after base construction the override caches two images and a nested
 * UI_anniu_WZ_TB_xiao component. Dispose unregisters from the default NotificationCenter before
 * the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_TB_TZ_egg : FairyGUI.GComponent
{
    public const string URL = "ui://2ubyok8ot4177z";

    public FairyGUI.GImage m_anniu;
    public FairyGUI.GImage m_Text_lijidakai;
    public UI_anniu_WZ_TB_xiao m_Com;

    public UI_Btn_HS_TB_TZ_egg()
    {
    }

    public static UI_Btn_HS_TB_TZ_egg CreateInstance()
    {
        return (UI_Btn_HS_TB_TZ_egg)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_TZ_egg");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        m_anniu = (FairyGUI.GImage)GetChildAt(0);
        m_Text_lijidakai = (FairyGUI.GImage)GetChildAt(1);
        // Child 2 must be built as the UI_anniu_WZ_TB_xiao class for this cast.
        m_Com = (UI_anniu_WZ_TB_xiao)GetChildAt(2);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
