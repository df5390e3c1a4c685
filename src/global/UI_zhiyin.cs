/*
 * Swipe hint binding. ConstructFromXML keeps the component's first transition in t_12321321 so
 * callers can play it.
 */
namespace @global
{
    /// <summary>
    /// Binding for "zhiyin", a swipe hint of the tutorial.
    /// </summary>
    public class UI_zhiyin : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8otwvi66";

        public FairyGUI.Transition t_12321321;

        public UI_zhiyin()
        {
        }

        public static UI_zhiyin CreateInstance()
        {
            return (UI_zhiyin)FairyGUI.UIPackage.CreateObject("global", "zhiyin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 is fixed, so a transition added before it in the package would be bound
            // instead.
            t_12321321 = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
