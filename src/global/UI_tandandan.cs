/*
 * Egg machine binding. ConstructFromXML binds the egg loader at child slot 1 and the effect graph
 * at slot 2, and takes three transitions by index: shake 0, open 1, dakai1 2.
 */
namespace @global
{
    /// <summary>
    /// Binding for "tandandan", the egg machine: the shaking egg, its effect holder and the open
    /// animations.
    /// </summary>
    public class UI_tandandan : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oeegr6o";

        /// <summary>
        /// A GLoader, so the egg picture can be swapped by setting its url.
        /// </summary>
        public FairyGUI.GLoader m_shake_egg;
        public FairyGUI.GGraph m_effect;
        public FairyGUI.Transition t_shake;
        public FairyGUI.Transition t_open;
        public FairyGUI.Transition t_dakai1;

        public UI_tandandan()
        {
        }

        public static UI_tandandan CreateInstance()
        {
            return (UI_tandandan)FairyGUI.UIPackage.CreateObject("global", "tandandan");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Slot 0 is unbound. Changing the package's child or transition order shifts what each
            // field points at.
            m_shake_egg = (FairyGUI.GLoader)GetChildAt(1);
            m_effect = (FairyGUI.GGraph)GetChildAt(2);
            t_shake = GetTransitionAt(0);
            t_open = GetTransitionAt(1);
            t_dakai1 = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
