/*
 * Sets the interface id to PayTheMall on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_GouMai : FUIInterfaceBase
{
	public UIInterface_GouMai()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.PayTheMall;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
