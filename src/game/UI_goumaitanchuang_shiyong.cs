/*
 * A purchase popup button that fills its nested product item from a PayInfoPO. Init hides the two
 * free-offer parts and sets the icon from the global package and the award text. It then sets a
 * price title made of a yen sign followed by Global.GetPayInfoDesc. ConstructFromXML binds the
 * controller, child and transition by index, so it must run before Init.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_goumaitanchuang_shiyong : GButton
	{
		private PayInfoPO _po;

	    public const string URL = "ui://8y1sjbkpjtsa5o";

		public Controller c_button;
		public UI_goumaitanchuang m_Btn_shangpin;
		public Transition t_IN;

	    private void OnDispose()
	    {
	    }

	    private void OnCreate()
	    {
	    }

		public void Init(PayInfoPO po)
		{
			_po = po;

			// Both free elements are hidden on every Init, so this button only ever shows the paid
			// price.
			m_Btn_shangpin.m_COm_mianfei.visible = false;
			m_Btn_shangpin.m_Btn_mianfei.visible = false;

			m_Btn_shangpin.m_icon.icon = UIPackage.GetItemURL("global", _po.iconName);
			m_Btn_shangpin.m_Text.text = _po.awardDesc;
			m_Btn_shangpin.m_Btn_shangpin.title = "¥"+Global.GetPayInfoDesc(_po);
		}
		
        public static UI_goumaitanchuang_shiyong CreateInstance()
        {
            return (UI_goumaitanchuang_shiyong)UIPackage.CreateObject("game", "goumaitanchuang_shiyong");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
            // The product item is child 0; a different layout order would make this cast fail.
            m_Btn_shangpin = (UI_goumaitanchuang)GetChildAt(0);
			t_IN = GetTransitionAt(0);

	        this.OnCreate();
        }

        public override void Dispose()
        {
	        NotificationCenter.DefaultCenter().RemoveObserver(this);

	        this.OnDispose();
            base.Dispose();
        }
    }
}
