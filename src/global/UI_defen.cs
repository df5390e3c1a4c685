/*
 * Score board binding. ConstructFromXML takes the trophy, score text and multiplier from child
 * slots 1 to 3, and the setters write straight into them, so they work only after construction.
 */
namespace @global
{
    /// <summary>
    /// Binding for "defen", the score board: trophy, score and multiplier.
    /// </summary>
    public class UI_defen : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8ow1o82h";

        public UI_jiangbei m_jiangbei;
        public FairyGUI.GTextField m_Text_defen;
        public UI_lvshuzi m_shuzi;

        public UI_defen()
        {
        }

        public void SetScore(long score)
        {
            m_Text_defen.text = score.ToString();
        }

        /// <summary>
        /// The multiplier shows as "x" and the number, on the number and on its glint layer.
        /// </summary>
        public void SetScoreMultiple(int multiple)
        {
            // Both text fields get the same string, so 3 gives "x3" on the digits and on the glint
            // layer above them.
            m_shuzi.m_shuzi.text = "x" + multiple;
            m_shuzi.m_blink.m_shuzi.text = "x" + multiple;
        }

        public void ShowTophyIcon(bool isShow)
        {
            m_jiangbei.visible = isShow;
        }

        public void PlayMultipleAction()
        {
            // Plays t_action, the first transition of the multiplier component.
            m_shuzi.t_action.Play();
        }

        public static UI_defen CreateInstance()
        {
            return (UI_defen)FairyGUI.UIPackage.CreateObject("global", "defen");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Slot 0 is left unbound. Indices follow the package's child order, and a different
            // type at a slot makes its cast throw.
            m_jiangbei = (UI_jiangbei)GetChildAt(1);
            m_Text_defen = (FairyGUI.GTextField)GetChildAt(2);
            m_shuzi = (UI_lvshuzi)GetChildAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
