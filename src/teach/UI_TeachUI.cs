/*
 * FairyGUI component for the TeachUI item of the teach package; Dispose first removes it from the
 * default NotificationCenter, so no notification reaches a disposed object.
 */
namespace teach
{
	public class UI_TeachUI : FairyGUI.GComponent
	{
		public const string URL = "ui://05vali8ejm7s0";

		public UI_TeachUI()
		{
		}

		public static UI_TeachUI CreateInstance()
		{
			return (UI_TeachUI)FairyGUI.UIPackage.CreateObject("teach", "TeachUI");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
		}

		public override void Dispose()
		{
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
		}
	}
}
