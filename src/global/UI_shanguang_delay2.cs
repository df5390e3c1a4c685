/*
 * Delayed flash binding which, like UI_shanguang, has nothing bound. CreateInstance builds it from
 * the "global" package, and Dispose calls RemoveObserver before base.Dispose.
 */
namespace @global
{
    /// <summary>
    /// Binding for "shanguang_delay2", a delayed flash effect.
    /// </summary>
    public class UI_shanguang_delay2 : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ovp45ae";

        public UI_shanguang_delay2()
        {
        }

        /// <summary>
        /// Needs the package item to be built as this class, or the cast throws.
        /// </summary>
        public static UI_shanguang_delay2 CreateInstance()
        {
            return (UI_shanguang_delay2)FairyGUI.UIPackage.CreateObject("global", "shanguang_delay2");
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
