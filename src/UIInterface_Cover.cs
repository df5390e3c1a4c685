/*
 * Sets the Cover interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_Cover : FUIInterfaceBase
{
	public UIInterface_Cover()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.Cover;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
