/*
 * Wraps a FairyGUI component from the global package, exposing one controller, one image child and
 * one transition as fields. Dispose calls NotificationCenter's RemoveObserver before the base
 * disposal.
 */
namespace @global
{
    public class UI_BJ_duihao : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93l";
        public FairyGUI.Controller c_button;
        public global::FairyGUI.GImage m_BJ_duihao;
        public FairyGUI.Transition t_action;

        public UI_BJ_duihao()
        {
        }

        public static UI_BJ_duihao CreateInstance()
        {
            return (UI_BJ_duihao)FairyGUI.UIPackage.CreateObject("global", "BJ_duihao");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are separate lists. Index 0 therefore names
            // three different objects: the first controller, the first child and the first
            // transition of the layout.
            c_button = GetControllerAt(0);
            m_BJ_duihao = (global::FairyGUI.GImage)GetChildAt(0);
            t_action = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
