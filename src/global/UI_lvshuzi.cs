/*
 * Multiplier number binding: the digits at child slot 0, the glint layer over them at slot 1, and
 * the first transition as t_action. UI_defen.PlayMultipleAction plays that transition.
 */
namespace @global
{
    /// <summary>
    /// Binding for "lvshuzi", the score multiplier number with its glint layer.
    /// </summary>
    public class UI_lvshuzi : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oq2l14g";

        public FairyGUI.GTextField m_shuzi;
        /// <summary>
        /// Holds its own text field, which UI_defen.SetScoreMultiple fills with the same string as
        /// m_shuzi.
        /// </summary>
        public UI_lvshuzi_saoguang m_blink;
        public FairyGUI.Transition t_action;

        public UI_lvshuzi()
        {
        }

        public static UI_lvshuzi CreateInstance()
        {
            return (UI_lvshuzi)FairyGUI.UIPackage.CreateObject("global", "lvshuzi");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_shuzi = (FairyGUI.GTextField)GetChildAt(0);
            m_blink = (UI_lvshuzi_saoguang)GetChildAt(1);
            t_action = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
