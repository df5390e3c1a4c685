/*
 * Offers a timed trial of one randomly picked trial character in exchange for watching a rewarded
 * video ad. ReStart picks the character and fills in its name and model icons and scale. The open
 * button runs the ad flow and the close button skips it. The close path and a type 1 video result
 * both close the popup and call GameManager.GameToResult. tryPlayerId is the state shared between
 * ReStart and the video handler, so ReStart must run before a click.
 */
using UnityEngine;
using System;
using FairyGUI;
using game;
using System.Collections.Generic;

public class FUIWindow_MianfeituijianVO : FUIWindowBase
{
	public Action handler;
	public Action successHandler;
	public Action failHandler;
	public Action exrHandler;

	private bool closeGuard = false;
	private int tryPlayerId;
	private PlayerInfoPO playerInf = null;

	protected UI_Mianfeituijian _fui;
	public FUIWindow_MianfeituijianVO ()
	{
	}
	public override void InitOnAwake ()
	{
		base.InitOnAwake ();
		SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_mianfeituijian.m_Btn_guanbi, this.OnCloseButtonClick);
		SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_mianfeituijian.m_Btn_dakai, this.OnVideoClick);
	}
	public override void ReStart ()
	{
		base.ReStart ();
		List<PlayerInfoPO> tryList = new List<PlayerInfoPO> ();
		tryList = Global.GetTryPlayer ();
		// Random.Range with int arguments excludes the upper bound, so with 3 trial characters the
		// index is 0, 1 or 2.
		int index = UnityEngine.Random.Range (0, tryList.Count);
		Debug.Log ("tryList.Count: " + tryList.Count + "  |rabdom index: " + index);
		tryPlayerId = tryList [index].id;

		// The time label always shows 3; the int is concatenated with the unit string.
		_fui.m_mianfeituijian.m_Txt_time.text = 3 + "分钟";
		playerInf = SingletonManagerBase<PropertyManager> .GetInstance ().GetPrototypeValue<PlayerInfoPO> (tryPlayerId);
		_fui.m_mianfeituijian.m_icon_name.icon = UIPackage.GetItemURL ("game", playerInf.uiName);
		_fui.m_mianfeituijian.m_icon_modle.icon = UIPackage.GetItemURL ("game", playerInf.uiIcon);
		// Character 2006 is shown at 0.9 scale and every other trial character at 1.2.
		if (tryPlayerId == 2006) {
			_fui.m_mianfeituijian.m_icon_modle.SetScale (0.9f, 0.9f);
		} else {
			_fui.m_mianfeituijian.m_icon_modle.SetScale (1.2f, 1.2f);
		}
	}

	private void OnVideoClick (FUIEventCallBack callback)
	{
		SingletonManagerBase<ADManager> .GetInstance ().HideBanner ();
		SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(tryPlayerId);
		// tryCount gates the ad: at zero no video plays and a text popup states the daily limit
		// instead.
		if (player.tryCount > 0) {
			SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo (ADManager.ADID.tryPlayer_android_video, (type,desc) => {
				// trialheroclickmovie1 runs for every result type, before the branch on type.
				Global.trialheroclickmovie1();
				// On type 1 the trial character is selected, its try state is set, one try is
				// spent and saved, then the popup closes and play moves to the result screen.
				if(type == 1){
					Constant.Select_TryHeroId = tryPlayerId;
					//改变状态
					Global.SetPlayerTryState(this.tryPlayerId,3,3);
					player.tryCount--;
					SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer ();
					SingletonManagerBase<FUIPopupManager>.GetInstance ().ClosePopup (this);
					GameManager.GameToResult ();
					Global.trialherosumovie1();
				}else if(type == 0){
					// On type 0 a retry popup is offered whose callback re-enters OnVideoClick,
					// which checks tryCount again before replaying.
					Global.GoOnVideoPopupBox (desc, () => {
						OnVideoClick (null);
					});
					Global.trialherodemovie1();
				}
			});
		} else {
			Global.TextPopupBox ("每个角色每天最多试玩1次", null);
		}
	}

	private void OnCloseButtonClick (FUIEventCallBack callback)
	{
		SingletonManagerBase<ADManager> .GetInstance ().HideBanner ();
		SingletonManagerBase<FUIPopupManager> .GetInstance ().ClosePopup (this);
		GameManager.GameToResult ();
	}

	public static FUIWindowBase CreateWindow ()
	{
		//1.加载包名
		UIPackage.AddPackage ("UI/game");
		UI_Mianfeituijian fui = UI_Mianfeituijian.CreateInstance ();
		//有UIRoot
		GRoot.inst.AddChild (fui);
		// 获得obj
		FUIWindow_MianfeituijianVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_MianfeituijianVO> ();
		window.SetWindow (fui);
		return window;
	}
	public override void SetWindow (FairyGUI.GComponent window)
	{
		base.SetWindow (window);
		_fui = window as UI_Mianfeituijian;
	}
}
