/*
 * Wait icon binding. Its first transition is kept as t_ani_start so callers can start the spin.
 */
namespace @global
{
    /// <summary>
    /// Binding for "juhua", the spinning wait icon.
    /// </summary>
    public class UI_juhua : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8odfsa8p";

        public FairyGUI.Transition t_ani_start;

        public UI_juhua()
        {
        }

        public static UI_juhua CreateInstance()
        {
            return (UI_juhua)FairyGUI.UIPackage.CreateObject("global", "juhua");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Taken by index 0, so the spin must stay the first transition in the package.
            t_ani_start = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
