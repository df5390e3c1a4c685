/*
 * Flash effect binding with no bound children or transitions. It only builds from the "global"
 * package and calls RemoveObserver on Dispose.
 */
namespace @global
{
    /// <summary>
    /// Binding for "shanguang", a flash effect.
    /// </summary>
    public class UI_shanguang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oyw87a2";

        public UI_shanguang()
        {
        }

        /// <summary>
        /// Each call creates a new instance. The cast needs the item to be built as this class.
        /// </summary>
        public static UI_shanguang CreateInstance()
        {
            return (UI_shanguang)FairyGUI.UIPackage.CreateObject("global", "shanguang");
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
