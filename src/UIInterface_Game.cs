/*
 * Sets the Game interface id on awake; restart and re-awake do nothing.
 */
using UnityEngine;
public class UIInterface_Game : FUIInterfaceBase
{
	public UIInterface_Game()
	{
	}
	public override void InitOnAwake()
	{
		this._interFaceId = FUIInterfaceId.Game;
	}
	public override void ReStart()
	{
		
	}
	public override void ReAwake()
	{
		
	}
}
