/*
 * Wraps the "Kanguanggao" component, which UI_Jixuguankan_1 holds as child 1. It mirrors
 * UI_KanShiPin's first three children but uses different button types and an extra description
 * text field.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_Kanguanggao : GComponent
	{
		public const string URL = "ui://8y1sjbkpmbzvumc";
		
		public GImage m_tanchuang;
		public GImage m_guang;
		public GTextField m_Text;
		public @global.UI_Btn_guanbi_wz m_Btn_guanbi;
		public @global.UI_Btn_guankanshipin_b m_Btn_guankashipin;
		public GTextField m_Desc;


		public static UI_Kanguanggao CreateInstance()
		{
			return (UI_Kanguanggao)UIPackage.CreateObject("game", "Kanguanggao");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			m_tanchuang = (GImage)GetChildAt(0);
			m_guang = (GImage)GetChildAt(1);
			m_Text = (GTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi_wz)GetChildAt(3);
			// Child 5 has no field, so the next bound index jumps to 6. Nothing from the
			// GLoader-at-index-4 layout of UI_KanShiPin carries over.
			m_Btn_guankashipin = (@global.UI_Btn_guankanshipin_b)GetChildAt(4);
			m_Desc = (GTextField)GetChildAt(6);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
