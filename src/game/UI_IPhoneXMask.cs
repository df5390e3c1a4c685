/*
 * Wraps the "IPhoneXMask" component and binds its first child as a UI_IPhoneXBlackBar and its
 * first transition once ConstructFromXML runs. The child cast succeeds only if FairyGUI created
 * that child as a UI_IPhoneXBlackBar.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_IPhoneXMask : GComponent
	{
		public const string URL = "ui://8y1sjbkplolba6";
		
		public UI_IPhoneXBlackBar m_XMask;
		public Transition t_XIN;


		public static UI_IPhoneXMask CreateInstance()
		{
			return (UI_IPhoneXMask)UIPackage.CreateObject("game", "IPhoneXMask");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			m_XMask = (UI_IPhoneXBlackBar)GetChildAt(0);
			// The component needs at least one transition, because index 0 is read
			// unconditionally.
			t_XIN = GetTransitionAt(0);			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
