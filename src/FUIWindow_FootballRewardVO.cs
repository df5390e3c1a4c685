/*
 * Shows three buttons that each make the player controller shoot at the goal. The target is the
 * player's position plus an offset: x of -4, 0 or 4 for left, middle and right, with y 5 and z 85.
 * The controller is fetched once in InitOnAwake, and clicks are ignored when it is null.
 */
using FairyGUI;
using game;
using UnityEngine;

public class FUIWindow_FootballRewardVO : FUIWindowBase
{
	private PlayerController player;

	protected game.UI_FootballReward _fui;

	public FUIWindow_FootballRewardVO()
	{
	}

	public override void InitOnAwake()
	{
		// Each button maps to one fixed x offset: left -4, middle 0, right 4.
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_BalllReward1, new CustomEventDelegate(OnLeftButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_BalllReward2, new CustomEventDelegate(OnMidButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_BalllReward3, new CustomEventDelegate(OnRightButtonClick), null);
		// Fetched once, so a controller created after this popup awakes is not seen.
		player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
	}

	public override void ReStart()
	{
		base.ReStart();
	}

	private void OnLeftButtonClick(FUIEventCallBack callback)
	{
		if (!(player == null))
		{
			// For a player at (1, 0, 10), the target is (-3, 5, 95).
			player.ShootAtTheGoal(player.GetPlayerPos() + new Vector3(-4f, 5f, 85f));
		}
	}

	private void OnMidButtonClick(FUIEventCallBack callback)
	{
		if (!(player == null))
		{
			player.ShootAtTheGoal(player.GetPlayerPos() + new Vector3(0f, 5f, 85f));
		}
	}

	private void OnRightButtonClick(FUIEventCallBack callback)
	{
		if (!(player == null))
		{
			player.ShootAtTheGoal(player.GetPlayerPos() + new Vector3(4f, 5f, 85f));
		}
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_FootballReward uI_FootballReward = UI_FootballReward.CreateInstance();
		GRoot.inst.AddChild(uI_FootballReward);
		FUIWindow_FootballRewardVO fUIWindow_FootballRewardVO = uI_FootballReward.displayObject.gameObject.AddComponent<FUIWindow_FootballRewardVO>();
		fUIWindow_FootballRewardVO.SetWindow(uI_FootballReward);
		return fUIWindow_FootballRewardVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_FootballReward)window;
	}
}
