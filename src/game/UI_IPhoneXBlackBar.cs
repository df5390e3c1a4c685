/*
 * Wraps the "IPhoneXBlackBar" component from the "game" package and binds its first two children
 * to GGraph fields when FairyGUI builds it. On Dispose it calls RemoveObserver on the default
 * NotificationCenter before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
	public class UI_IPhoneXBlackBar : GComponent
	{
		public const string URL = "ui://8y1sjbkpoqdia2";
		
		public GGraph m_xmasktop;
		public GGraph m_xmaskbottom;


		public static UI_IPhoneXBlackBar CreateInstance()
		{
			return (UI_IPhoneXBlackBar)UIPackage.CreateObject("game", "IPhoneXBlackBar");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);			
			// The binding is by position, so child 0 and child 1 must both be GGraph instances, or
			// the casts throw InvalidCastException.
			m_xmasktop = (GGraph)GetChildAt(0);
			m_xmaskbottom = (GGraph)GetChildAt(1);
			
		}

		
		
		    public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();          
		}
	}
}
