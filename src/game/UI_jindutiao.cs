/*
 * Extends GProgressBar rather than GComponent, so the progress behaviour comes from the base
 * class. ConstructFromXML binds a graph and two images from the first three children, after the
 * base has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_jindutiao : GProgressBar
	{
		public const string URL = "ui://8y1sjbkpxzq937";

		public GGraph m_bar;
		public GImage m_jindutiao1;
		public GImage m_jindutiao12;

		public static UI_jindutiao CreateInstance()
		{
			return (UI_jindutiao)UIPackage.CreateObject("game", "jindutiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (GGraph)GetChildAt(0);
			m_jindutiao1 = (GImage)GetChildAt(1);
			m_jindutiao12 = (GImage)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
