/*
 * Wraps "qianghuashengji_zhanshi1", which exposes no child fields, only its first transition as
 * t_IN. Dispose removes this object from the default NotificationCenter before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_qianghuashengji_zhanshi1 : GComponent
	{
		public const string URL = "ui://8y1sjbkpig23fd";

		public Transition t_IN;

		public static UI_qianghuashengji_zhanshi1 CreateInstance()
		{
			return (UI_qianghuashengji_zhanshi1)UIPackage.CreateObject("game", "qianghuashengji_zhanshi1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			t_IN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
