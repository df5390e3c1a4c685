/*
 * Sets the EggUI interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_EggUI : FUIInterfaceBase
{
	public UIInterface_EggUI()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.EggUI;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
