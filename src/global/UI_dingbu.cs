/*
 * Top bar binding. ConstructFromXML takes the backing image, the close button and three
 * UI_BJ_daojushuliang counters from child slots 0 to 4, in that order.
 */
namespace @global
{
    /// <summary>
    /// Binding for "dingbu", the top bar: back button and the three currency counters.
    /// </summary>
    public class UI_dingbu : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oqdwp4l";

        public FairyGUI.GImage m_ding;
        public UI_Btn_guanbi m_Btn_guanbi;
        public UI_BJ_daojushuliang m_BJ_daojushuru;
        public UI_BJ_daojushuliang m_BJ_daojushuru1;
        public UI_BJ_daojushuliang m_BJ_xinhuobi;

        public UI_dingbu()
        {
        }

        public static UI_dingbu CreateInstance()
        {
            return (UI_dingbu)FairyGUI.UIPackage.CreateObject("global", "dingbu");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Slots follow the package's child order. If the editor reorders the children, these
            // casts either throw or bind the wrong counter, since the three counters share one
            // type.
            m_ding = (FairyGUI.GImage)GetChildAt(0);
            m_Btn_guanbi = (UI_Btn_guanbi)GetChildAt(1);
            m_BJ_daojushuru = (UI_BJ_daojushuliang)GetChildAt(2);
            m_BJ_daojushuru1 = (UI_BJ_daojushuliang)GetChildAt(3);
            m_BJ_xinhuobi = (UI_BJ_daojushuliang)GetChildAt(4);
        }

        public override void Dispose()
        {
            // RemoveObserver runs before base.Dispose tears the children down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
