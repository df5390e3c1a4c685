/*
 * Gift pack purchase popup for one character. Initialize looks up the character's gift among
 * PlayerGiftManager's GetGift2s list and passes it to the item component. The buy button then
 * reads the payment id, character id and award ids from that component. A payment result of 1
 * grants the awards, closes this popup and opens the unlock effect popup with successHandler and
 * exrHandler. Closing instead runs failHandler once, guarded against repeat clicks until the next
 * ReStart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FairyGUI;
using game;

public class FUIWindow_XiaolibaoUIVO : FUIWindowBase
{
	public Action handler;
	public Action successHandler;
	public Action failHandler;
	public Action exrHandler;

	protected UI_XiaolibaoUI _fui;

	private bool closeGuard = false;

	float defaultWidth = 800f;

	public FUIWindow_XiaolibaoUIVO ()
	{
	}

	public override void InitOnAwake() {
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(this._fui.m_Com_jianzhujiesuo.m_Btn_close, this.OnCloseButtonClick);
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(
			this._fui.m_Com_jianzhujiesuo.m_jspfItem.m_btn_xiaolibao, this.OnBuyButtonClick
		);
	}

	public override void ReStart() {
		base.ReStart();
		closeGuard = false;
	}

	/// <summary>
	/// Linear search returning the first gift whose playerId matches, or null when the list is
	/// null, empty or has no match.
	/// </summary>
	PlayerGiftInfoPO getInifo(int pid){
		List<PlayerGiftInfoPO> sid = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift2s();
		if (sid != null && sid.Count > 0) {
			for (int i=0; i<sid.Count; ++i) {
				if (sid [i].playerId == pid) {
					return sid [i];
				}
			}
		}
		return null;
	}

	public void Initialize(int pid, Action successHandler=null, Action failHandler=null, Action exrHandler=null) {
		PlayerGiftInfoPO info = getInifo (pid);
		this.successHandler = successHandler;
		this.failHandler = failHandler;
		this.exrHandler = exrHandler;
		this._fui.m_Com_jianzhujiesuo.m_jspfItem.Initialize (info);
	}

	private void OnBuyButtonClick(FUIEventCallBack callback) {
		string payId = _fui.m_Com_jianzhujiesuo.m_jspfItem.payId;
		int playerId = _fui.m_Com_jianzhujiesuo.m_jspfItem.roleId;
		List<int> awardIds = _fui.m_Com_jianzhujiesuo.m_jspfItem.awardIds;
		// Pay results other than 1 do nothing here, so the popup stays open.
		SingletonManagerBase<PayManager>.GetInstance().Pay(payId, (result) => {
			if (result == 1) {
				Gain(payId, awardIds, playerId);
				SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
				FUIWindow_UIUnLockRoleEffectVO window = SingletonManagerBase<FUIPopupManager> .GetInstance().ShowPopup(FUIWindowId.UIUnLockRoleEffect) as FUIWindow_UIUnLockRoleEffectVO;
				// The unlock popup runs exrHandler at once on its tap and successHandler half a
				// second later.
				window.Initialize(playerId, successHandler, exrHandler);

				PlayerInfoPO player = SingletonManagerBase<PropertyManager> .GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
				Global.StatisticsByGiftRole(player.giftId);
			}
		});
	}

	private void OnCloseButtonClick(FUIEventCallBack callback) {
		if (closeGuard) {
			return;
		}
		closeGuard = true;
		if (this.failHandler != null) {
			this.failHandler();
			failHandler = null;
		}
		SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
	}

	private void Gain(string payId, List<int> awardIds, int playerId) {
		// Every award id is granted before currency is saved once; then gift data and home buttons
		// are refreshed and the handler runs once.
		for (int i = 0; i < awardIds.Count; i++) {
			SingletonManagerBase<AwardManager>.GetInstance().Award(awardIds[i]);
		}
		SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
		SingletonManagerBase<PlayerGiftManager> .GetInstance().RefresGiftDatas();
		NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
		if (this.handler != null) {
			this.handler();
			handler = null;
		}
	}

	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_XiaolibaoUI fui = UI_XiaolibaoUI.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_XiaolibaoUIVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_XiaolibaoUIVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		_fui = window as UI_XiaolibaoUI;
	}
}
