/*
 * Runs a redeem-code popup. The exchange button shows a wait popup and sends the trimmed input to
 * RedeemManager. The asynchronous result shows the error text, a notice when no rewards came back,
 * or grants the rewards and shows them in a reward tip. ReStart clears the input and shows the
 * title; clicking an empty input hides the title.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_CodeUIVO : FUIWindowBase
{
	private FUIWindowBase waitUI;
	private GTextInput input;

	protected game.UI_CodeUI _fui;

	public FUIWindow_CodeUIVO()
	{
	}

	public override void InitOnAwake()
	{
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_DuiHuanMa.m_Btn_exchange, new CustomEventDelegate(OnExchargeButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_DuiHuanMa.m_Btn_guanbi, new CustomEventDelegate(OnCloseButtonClick), null);
		input = _fui.m_DuiHuanMa.m_Com_shurukuang.m_Input;
		input.onClick.Add(new EventCallback0(OnInputFieldClick));
	}

	public override void ReStart()
	{
		base.ReStart();
		_fui.m_title.visible = true;
		_fui.m_DuiHuanMa.m_Com_shurukuang.m_Input.text = string.Empty;
	}

	/// <summary>
	/// The wait popup is kept in a field so the callback can close it whatever the result.
	/// </summary>
	private void OnExchargeButtonClick(FUIEventCallBack callback)
	{
		waitUI = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.WaitUI);
		string code = input.text.Trim();
		SingletonManagerBase<RedeemManager>.GetInstance().Redeem(code, delegate(int result, string desc)
		{
			if (waitUI != null)
			{
				SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(waitUI);
			}
			if (result != 1)
			{
				Global.TextPopupBox(desc, null);
			}
			else
			{
				List<RedeemManager.Reward> rewards = SingletonManagerBase<RedeemManager>.GetInstance().GetRewards();
				if (rewards.Count == 0)
				{
					Global.TextPopupBox("该CDK没有奖励", null);
				}
				else
				{
					Gain(rewards);
					FUIWindow_RewardTipsVO fUIWindow_RewardTipsVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
					// The tip gets totals per reward type. For example, (type 1, 10), (type 1, 5)
					// and (type 2, 3) become {1: 15, 2: 3}, while Gain above still granted each
					// entry on its own.
					Dictionary<int, int> dictionary = new Dictionary<int, int>();
					for (int i = 0; i < rewards.Count; i++)
					{
						if (dictionary.ContainsKey(rewards[i].type))
						{
							dictionary[rewards[i].type] += rewards[i].count;
						}
						else
						{
							dictionary.Add(rewards[i].type, rewards[i].count);
						}
					}
					fUIWindow_RewardTipsVO.Initialize(dictionary, SingletonManagerBase<RedeemManager>.GetInstance().GetDesc(), null);
					SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
				}
			}
		});
	}

	private void OnInputFieldClick()
	{
		// The title is hidden only when the field is empty at click time.
		if (input.text.Equals(string.Empty))
		{
			_fui.m_title.visible = false;
		}
	}

	private void OnCloseButtonClick(FUIEventCallBack callback)
	{
		SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
	}

	/// <summary>
	/// Each reward type is cast straight to Currency and added without a headline; currency is
	/// saved once after the loop.
	/// </summary>
	private void Gain(List<RedeemManager.Reward> awards)
	{
		for (int i = 0; i < awards.Count; i++)
		{
			SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency((Currency)awards[i].type, awards[i].count, addHeadline: false);
		}
		SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		game.UI_CodeUI uI_CodeUI = game.UI_CodeUI.CreateInstance();
		GRoot.inst.AddChild(uI_CodeUI);
		FUIWindow_CodeUIVO fUIWindow_CodeUIVO = uI_CodeUI.displayObject.gameObject.AddComponent<FUIWindow_CodeUIVO>();
		fUIWindow_CodeUIVO.SetWindow(uI_CodeUI);
		return fUIWindow_CodeUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (game.UI_CodeUI)window;
	}
}
