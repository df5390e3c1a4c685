/*
 * Sets the Home interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_Home : FUIInterfaceBase
{
	public UIInterface_Home()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.Home;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
