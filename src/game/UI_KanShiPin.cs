/*
 * Wraps the "KanShiPin" component and binds children 0 through 5 with no gaps: two images, a text
 * field, a loader and two global-namespace buttons. UI_JiangLi and UI_Jixuguankan each hold one of
 * these as their child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_KanShiPin : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65t";
		
		public GImage m_tanchuang;
		public GImage m_guang;
		public GTextField m_Text;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GLoader m_icon;
		public @global.UI_Btn_guankanshipin m_Btn_guankashipin;


		public static UI_KanShiPin CreateInstance()
		{
			return (UI_KanShiPin)UIPackage.CreateObject("game", "KanShiPin");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			m_tanchuang = (GImage)GetChildAt(0);
			m_guang = (GImage)GetChildAt(1);
			m_Text = (GTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			// A GLoader, unlike the GImage fields above, displays content chosen at runtime
			// through its url, so m_icon is where a varying icon can be set.
			m_icon = (GLoader)GetChildAt(4);
			m_Btn_guankashipin = (@global.UI_Btn_guankanshipin)GetChildAt(5);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
