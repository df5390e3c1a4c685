/*
 * Sets the TreasureChest_dakai interface id on awake; restart and re-awake both do nothing.
 */
using UnityEngine;
public class UIInterface_TreasureChest_dakai : FUIInterfaceBase
{
	public UIInterface_TreasureChest_dakai()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.TreasureChest_dakai;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
