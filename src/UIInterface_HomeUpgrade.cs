/*
 * Sets the HomeUpgrade interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_HomeUpgrade : FUIInterfaceBase
{
	public UIInterface_HomeUpgrade()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.HomeUpgrade;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
