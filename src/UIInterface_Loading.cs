/*
 * Sets the Loading interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_Loading : FUIInterfaceBase
{
	public UIInterface_Loading()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.Loading;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
