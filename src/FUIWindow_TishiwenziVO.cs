/*
 * Exchange prompt that shows an amount of one currency and the price in another, with the price
 * highlighted green when the player can pay. Initialize stores both currencies, the price and an
 * optional callback. The exchange button rechecks the balance at click time. With enough, it
 * consumes both currencies, closes and runs the callback; otherwise it opens the juesekubao popup
 * targeted at the missing currency. ReStart hides the button's money and yuan parts on each show.
 */
using UnityEngine;
using System;
using FairyGUI;
using game;

public class FUIWindow_TishiwenziVO : FUIWindowBase {
	protected UI_Tishiwenzi _fui;

	public FUIWindow_TishiwenziVO() {
	}

	public override void InitOnAwake() {
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(_fui.m_com.m_Btn_huobi, this.OnExchangeButtonClick);
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(_fui.m_com.m_Btn_guanbi, this.OnCloseButtonClick);
	}

	public override void ReStart() {
		base.ReStart();
		_fui.m_com.m_Btn_huobi.m_Btn_HS.m_money.visible = false;
		_fui.m_com.m_Btn_huobi.m_Btn_HS.m_yuan.visible = false;
	}

	private Currency requireType;
	private int requireCount;
	private Currency type;
	private Action rechargeButtonCallback;

	public void Initialize(Currency type, int count, Currency requireType, int requireCount, Action rechargeButtonCallback = null) {
		this.type = type;
		this.requireType = requireType;
		this.requireCount = requireCount;
		this.rechargeButtonCallback = rechargeButtonCallback;
		this._fui.m_com.m_Com_qian.m_icon.icon = GetIcon(type);
		this._fui.m_com.m_Btn_huobi.m_Btn_HS.m_Com.m_icon.icon = this.GetIcon(requireType);
		this._fui.m_com.m_Com_qian.m_title.text = count.ToString();
		this._fui.m_com.m_Btn_huobi.m_Btn_HS.m_Com.m_title.text = requireCount.ToString();
		long rechargeValue = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(requireType);
		// Green shows when the current balance is at least requireCount; with a price of 50, a
		// balance of exactly 50 qualifies.
		this._fui.m_com.m_Btn_huobi.m_Btn_HS.m_green.visible = this.IsRechargeValueEnough();
	}

	protected void OnExchangeButtonClick(FUIEventCallBack callback) {
		// The balance is read again here rather than reusing the Initialize result, so changes
		// while the popup is open are taken into account.
		if (this.IsRechargeValueEnough()) {
			long typeCount = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(type);
			// Consume receives the player's whole current balance of type, followed by
			// requireCount of requireType.
			SingletonManagerBase<ConsumeManager>.GetInstance().Consume(type, typeCount);
			SingletonManagerBase<ConsumeManager>.GetInstance().Consume(requireType, requireCount);
			SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
			if (rechargeButtonCallback != null) {
				rechargeButtonCallback();
			}
		} else {
			FUIWindow_juesekubaoVO window = SingletonManagerBase<FUIPopupManager> .GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
			// targetCurrencyType takes the int value of the Currency enum.
			window.targetCurrencyType = (int)this.requireType;
		}
	}

	protected void OnCloseButtonClick(FUIEventCallBack callback) {
		SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
	}

	protected string GetIcon(Currency type) {
		int typeId = (int)type;
		CurrencyInfoPO currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(typeId);
		// Index 0 of btnIconName is the package name and index 1 the item name.
		return UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
	}

	protected bool IsRechargeValueEnough() {
		long rechargeValue = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(this.requireType);
		return rechargeValue >= requireCount;
	}

	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_Tishiwenzi fui = UI_Tishiwenzi.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_TishiwenziVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_TishiwenziVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		this._fui = window as UI_Tishiwenzi;
	}
}
