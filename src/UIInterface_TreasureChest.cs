/*
 * Sets the TreasureChest interface id on awake; restart and re-awake both do nothing.
 */
using UnityEngine;
public class UIInterface_TreasureChest : FUIInterfaceBase
{
	public UIInterface_TreasureChest()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.TreasureChest;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
