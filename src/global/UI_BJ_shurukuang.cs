/*
 * Wraps a FairyGUI component from the global package and exposes one text input from its layout.
 * Dispose calls NotificationCenter's RemoveObserver before the base disposal.
 */
namespace @global
{
    public class UI_BJ_shurukuang : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8onz438y";
        public global::FairyGUI.GTextInput m_Input;

        public UI_BJ_shurukuang()
        {
        }

        public static UI_BJ_shurukuang CreateInstance()
        {
            return (UI_BJ_shurukuang)FairyGUI.UIPackage.CreateObject("global", "BJ_shurukuang");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The input is the second child, and child 0 gets no field; this cast throws if that
            // position is not a GTextInput.
            m_Input = (global::FairyGUI.GTextInput)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
