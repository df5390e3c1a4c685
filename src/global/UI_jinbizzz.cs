/*
 * Coin animation binding. ConstructFromXML keeps the component's first transition in t_ani so
 * callers can play it.
 */
namespace @global
{
    /// <summary>
    /// Binding for "jinbizzz", the coin animation over the video button.
    /// </summary>
    public class UI_jinbizzz : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8of1lpum7";

        public FairyGUI.Transition t_ani;

        public UI_jinbizzz()
        {
        }

        public static UI_jinbizzz CreateInstance()
        {
            return (UI_jinbizzz)FairyGUI.UIPackage.CreateObject("global", "jinbizzz");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 is the first transition in the package's order, so adding one before it
            // changes what t_ani plays.
            t_ani = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
