/*
 * Binding with no bound children or transitions. CreateInstance builds it from the "global"
 * package, and Dispose calls RemoveObserver on the default NotificationCenter before the base
 * teardown.
 */
namespace @global
{
    /// <summary>
    /// Binding for "xiao_dbl".
    /// </summary>
    public class UI_xiao_dbl : FairyGUI.GComponent
    {
        /// <summary>
        /// FairyGUI resource URL of the item.
        /// </summary>
        public const string URL = "ui://2ubyok8oeegr6m";

        public UI_xiao_dbl()
        {
        }

        public static UI_xiao_dbl CreateInstance()
        {
            return (UI_xiao_dbl)FairyGUI.UIPackage.CreateObject("global", "xiao_dbl");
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
