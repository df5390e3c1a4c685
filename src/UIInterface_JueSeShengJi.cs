/*
 * Sets the JueSeShengJi interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_JueSeShengJi : FUIInterfaceBase
{
	public UIInterface_JueSeShengJi()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.JueSeShengJi;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
