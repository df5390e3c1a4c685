/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    /// <summary>
    /// A plain component from the "game" package that binds one text field and one image by index
    /// after the base component is built. Dispose calls RemoveObserver on the default
    /// NotificationCenter for this object before the base teardown.
    /// </summary>
    public class UI_BJ_xuanxiang : GComponent
    {
        public const string URL = "ui://8y1sjbkpxzq939";

        public GTextField m_title;
        public GImage m_duihao;
        public UI_BJ_xuanxiang()
        {
        }

        public static UI_BJ_xuanxiang CreateInstance()
        {
            return (UI_BJ_xuanxiang)UIPackage.CreateObject("game", "BJ_xuanxiang");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is skipped and binding starts at index 1, so a reordered layout changes
            // which objects these casts hit.
            m_title = (GTextField)GetChildAt(1);
            m_duihao = (GImage)GetChildAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
