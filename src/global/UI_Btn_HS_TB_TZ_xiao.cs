/*
 * Wraps Btn_HS_TB_TZ_xiao from the "global" package as a plain GComponent. CreateInstance creates
 * it by name, and after base construction the override binds six children in order to typed
 * fields. Dispose unregisters from the default NotificationCenter before the base teardown.
 */
namespace @global
{
public class UI_Btn_HS_TB_TZ_xiao : FairyGUI.GComponent
{
    public const string URL = "ui://2ubyok8obvqq41";

    public FairyGUI.GImage m_anniu;
    public FairyGUI.GTextField m_lockText;
    public FairyGUI.GImage m_green;
    public UI_anniu_WZ_TB_EGG_white m_Com;
    public FairyGUI.GTextField m_money;
    public FairyGUI.GTextField m_yuan;

    public UI_Btn_HS_TB_TZ_xiao()
    {
    }

    public static UI_Btn_HS_TB_TZ_xiao CreateInstance()
    {
        return (UI_Btn_HS_TB_TZ_xiao)FairyGUI.UIPackage.CreateObject("global", "Btn_HS_TB_TZ_xiao");
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        // The fields follow child order: image 0, text 1, image 2, nested UI_anniu_WZ_TB_EGG_white
        // 3, then texts 4 and 5. A type change at any of these positions makes its cast throw.
        m_anniu = (FairyGUI.GImage)GetChildAt(0);
        m_lockText = (FairyGUI.GTextField)GetChildAt(1);
        m_green = (FairyGUI.GImage)GetChildAt(2);
        m_Com = (UI_anniu_WZ_TB_EGG_white)GetChildAt(3);
        m_money = (FairyGUI.GTextField)GetChildAt(4);
        m_yuan = (FairyGUI.GTextField)GetChildAt(5);
    }

public override void Dispose()
{
	NotificationCenter.DefaultCenter().RemoveObserver(this);
	base.Dispose();
}
}
}
