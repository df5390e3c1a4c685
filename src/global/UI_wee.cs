/*
 * Energy pip binding. ConstructFromXML keeps the filled and empty images from child slots 0 and 1
 * as separate fields.
 */
namespace @global
{
    /// <summary>
    /// Binding for "wee", one energy pip: filled and empty images.
    /// </summary>
    public class UI_wee : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93k";

        public FairyGUI.GImage m_nengliangzhu;
        public FairyGUI.GImage m_nengliangzhu1;

        public UI_wee()
        {
        }

        public static UI_wee CreateInstance()
        {
            return (UI_wee)FairyGUI.UIPackage.CreateObject("global", "wee");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The two fields differ only by slot. Swapping the images' order in the package swaps
            // filled and empty without any cast error.
            m_nengliangzhu = (FairyGUI.GImage)GetChildAt(0);
            m_nengliangzhu1 = (FairyGUI.GImage)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
