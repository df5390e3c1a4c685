/*
 * FairyGUI binding with no bound children. CreateInstance builds it from the "global" package, and
 * Dispose calls RemoveObserver for it on the default NotificationCenter before the base teardown.
 */
namespace @global
{
    /// <summary>
    /// Binding for "anniuwenzi", the text plate shown on Btn_DAN_xiao.
    /// </summary>
    public class UI_anniuwenzi : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ojtsa4f";

        public UI_anniuwenzi()
        {
        }

        /// <summary>
        /// The cast holds only while the package builds this item as UI_anniuwenzi.
        /// </summary>
        public static UI_anniuwenzi CreateInstance()
        {
            return (UI_anniuwenzi)FairyGUI.UIPackage.CreateObject("global", "anniuwenzi");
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
