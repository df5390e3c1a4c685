/*
 * Wraps the "meirirenwu_tian" item from the "game" package. It exposes four state images, a title,
 * two count texts with icon loaders, and three transitions. ConstructFromXML binds them by child
 * and transition index once the base has built the children. Dispose removes observers first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_meirirenwu_tian : GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5g";

		public GImage m_kelingqu;
		public GImage m_lingwan;
		public GImage m_zhengchang;
		public GImage m_waifaguang;
		public GTextField m_title;
		public GTextField m_Text_Num2;
		public GLoader m_Loader_icon2;
		public GTextField m_Text_num1;
		public GLoader m_Loader_icon1;
		public Transition t_Ani_One;
		public Transition t_Ani_Two;
		public Transition t_Ani_Finish;

		public static UI_meirirenwu_tian CreateInstance()
		{
			return (UI_meirirenwu_tian)UIPackage.CreateObject("game", "meirirenwu_tian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 6 bind in order. Index 7 is skipped, so m_Text_num1 comes from child
			// 8.
			m_kelingqu = (GImage)GetChildAt(0);
			m_lingwan = (GImage)GetChildAt(1);
			m_zhengchang = (GImage)GetChildAt(2);
			m_waifaguang = (GImage)GetChildAt(3);
			m_title = (GTextField)GetChildAt(4);
			m_Text_Num2 = (GTextField)GetChildAt(5);
			m_Loader_icon2 = (GLoader)GetChildAt(6);
			m_Text_num1 = (GTextField)GetChildAt(8);
			m_Loader_icon1 = (GLoader)GetChildAt(9);
			// The three transitions are bound by position 0, 1 and 2, so their order in the layout
			// decides which field gets which.
			t_Ani_One = GetTransitionAt(0);
			t_Ani_Two = GetTransitionAt(1);
			t_Ani_Finish = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
