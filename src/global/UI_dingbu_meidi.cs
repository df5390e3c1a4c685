/*
 * Same top bar as UI_dingbu but without the backing image, so every child slot sits one lower. The
 * close button is at 0 and the three counters are at 1 to 3.
 */
namespace @global
{
    /// <summary>
    /// Binding for "dingbu_meidi", the top bar without its backing image.
    /// </summary>
    public class UI_dingbu_meidi : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8orxg24n";

        public UI_Btn_guanbi m_Btn_guanbi;
        /// <summary>
        /// The counters share a type, so only their slot tells them apart.
        /// </summary>
        public UI_BJ_daojushuliang m_BJ_daojushuru;
        public UI_BJ_daojushuliang m_BJ_daojushuru1;
        public UI_BJ_daojushuliang m_BJ_xinhuobi;

        public UI_dingbu_meidi()
        {
        }

        public static UI_dingbu_meidi CreateInstance()
        {
            return (UI_dingbu_meidi)FairyGUI.UIPackage.CreateObject("global", "dingbu_meidi");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Code shared with UI_dingbu must not reuse its indices, because the slot numbers here
            // are one less for the same parts.
            m_Btn_guanbi = (UI_Btn_guanbi)GetChildAt(0);
            m_BJ_daojushuru = (UI_BJ_daojushuliang)GetChildAt(1);
            m_BJ_daojushuru1 = (UI_BJ_daojushuliang)GetChildAt(2);
            m_BJ_xinhuobi = (UI_BJ_daojushuliang)GetChildAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
