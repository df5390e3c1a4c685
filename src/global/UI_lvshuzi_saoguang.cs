/*
 * Glint layer binding with one text field at child slot 0. UI_defen.SetScoreMultiple sets it to
 * the same "x" plus number text as the digits below it.
 */
namespace @global
{
    /// <summary>
    /// Binding for "lvshuzi_saoguang", the glint layer over the multiplier number.
    /// </summary>
    public class UI_lvshuzi_saoguang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ot4tb4h";

        public FairyGUI.GTextField m_shuzi;

        public UI_lvshuzi_saoguang()
        {
        }

        public static UI_lvshuzi_saoguang CreateInstance()
        {
            return (UI_lvshuzi_saoguang)FairyGUI.UIPackage.CreateObject("global", "lvshuzi_saoguang");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // If slot 0 stops being a text field in the package, this cast throws during
            // construction.
            m_shuzi = (FairyGUI.GTextField)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
