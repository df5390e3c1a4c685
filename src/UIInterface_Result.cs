/*
 * Sets the Result interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_Result : FUIInterfaceBase
{
	public UIInterface_Result()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.Result;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
