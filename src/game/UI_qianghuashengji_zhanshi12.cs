/*
 * Wraps "qianghuashengji_zhanshi12" and carries its own URL. Only transition 0 is bound, as t_IN,
 * and no child is looked up. Observers are removed on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_qianghuashengji_zhanshi12 : GComponent
	{
		public const string URL = "ui://8y1sjbkpig23ff";

		public Transition t_IN;

		public static UI_qianghuashengji_zhanshi12 CreateInstance()
		{
			return (UI_qianghuashengji_zhanshi12)UIPackage.CreateObject("game", "qianghuashengji_zhanshi12");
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
