/*
 * Trophy icon binding with no bound children. UI_defen shows or hides it through ShowTophyIcon.
 */
namespace @global
{
    /// <summary>
    /// Binding for "jiangbei", the trophy icon of the score board.
    /// </summary>
    public class UI_jiangbei : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ow1o82e";

        public UI_jiangbei()
        {
        }

        /// <summary>
        /// Builds a new instance from the "global" package. The cast holds only while that item is
        /// bound to this class.
        /// </summary>
        public static UI_jiangbei CreateInstance()
        {
            return (UI_jiangbei)FairyGUI.UIPackage.CreateObject("global", "jiangbei");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
