/*
 * Sets the IPhoneXMask interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_IPhoneXMask : FUIInterfaceBase
{
	public UIInterface_IPhoneXMask()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.IPhoneXMask;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
