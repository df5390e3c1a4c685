/*
 * One row of a building upgrade list. ConstructFromXML binds the build button, cost component,
 * free button and done mark from child slots 0 to 3, and keeps the first transition as t_huxi.
 */
namespace @global
{
    /// <summary>
    /// Binding for "list_build", one row of a building upgrade list: build button, cost, free
    /// button and done mark.
    /// </summary>
    public class UI_list_build : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ohmbl6a";

        public UI_Btn_build m_Btn_buidl;
        public UI_Bulid_qianghua m_Com_build;
        public UI_Btn_HS_DAN_xiao m_Btn_mianfei;
        public UI_BJ_duihao m_BJ_duihao;
        public FairyGUI.Transition t_huxi;

        public UI_list_build()
        {
        }

        public static UI_list_build CreateInstance()
        {
            return (UI_list_build)FairyGUI.UIPackage.CreateObject("global", "list_build");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Slots follow the package's child order. A different type at any of slots 0 to 3
            // makes its cast throw.
            m_Btn_buidl = (UI_Btn_build)GetChildAt(0);
            m_Com_build = (UI_Bulid_qianghua)GetChildAt(1);
            m_Btn_mianfei = (UI_Btn_HS_DAN_xiao)GetChildAt(2);
            m_BJ_duihao = (UI_BJ_duihao)GetChildAt(3);
            // Index 0, the first transition of the row.
            t_huxi = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
