/*
 * Reward summary popup. One of three Initialize overloads fills the item list and sets the
 * description; the list comes from a single currency and count, a list of award ids, or a
 * currency-to-count dictionary. Closing runs the handler given to Initialize at once. CloseHandler
 * runs half a second later through a coroutine on the CoroutineManger singleton. Each handler is
 * cleared after running, so it fires only once.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using FairyGUI;
using game;

public class FUIWindow_RewardTipsVO : FUIWindowBase {
	private Action handler;
	public Action CloseHandler;

	protected UI_RewardTips _fui;

	public FUIWindow_RewardTipsVO() {
	}

	public override void InitOnAwake() {
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(_fui.m_com.m_Btn_guanbi, this.OnCloseButtonClick);
	}

	public override void ReStart() {
		base.ReStart();
	}

	public void Initialize(int type, int count, string desc = "", Action handler = null) {
		// Clearing first means reopening the popup replaces the previous items instead of adding
		// to them.
		_fui.m_com.m_List_daoju.RemoveChildren();
		CurrencyInfoPO currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(type);
		@global.UI_BJ_icon_4 awardItem = @global.UI_BJ_icon_4.CreateInstance();
		// btnIconName holds the package name at index 0 and the item name at index 1 for
		// UIPackage.GetItemURL.
		awardItem.m_icon.icon = UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
		awardItem.m_Text_shu.text = "x " + count;
		_fui.m_com.m_List_daoju.AddChild(awardItem);
		this.handler = handler;
		// Only an exact empty string selects the default heading; a null desc differs from
		// string.Empty and is assigned as is.
		if (desc != string.Empty) {
			_fui.m_com.m_desc.text = desc;
		} else {
			_fui.m_com.m_desc.text = "获得以下物品：";
		}

	}

	public void Initialize(List<int> awardIds, string desc = "", Action handler = null) {
		_fui.m_com.m_List_daoju.RemoveChildren();
		for (int i = 0; i < awardIds.Count; ++i) {
			AwardInfoPO awardInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardIds[i]);
			// Only awards of type 1 are listed, read as currency id value1 and amount value2; an
			// award with value1 7 and value2 50 shows currency 7's icon with "x 50".
			if (awardInfo.type != 1) {
				continue;
			}
			int id = awardInfo.value1;
			CurrencyInfoPO currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(id);
			@global.UI_BJ_icon_4 awardItem = @global.UI_BJ_icon_4.CreateInstance();
			awardItem.m_icon.icon = UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
			awardItem.m_Text_shu.text = "x " + awardInfo.value2;
			_fui.m_com.m_List_daoju.AddChild(awardItem);
			this.handler = handler;
		}
		if (desc != string.Empty) {
			_fui.m_com.m_desc.text = desc;
		} else {
			_fui.m_com.m_desc.text = "获得以下物品：";
		}
	}

	public void Initialize(Dictionary<int, int> dic, string desc = "", Action handler = null) {
		_fui.m_com.m_List_daoju.RemoveChildren();
		// Each key is a currency id and each value its amount, so an entry 1 to 100 yields one row
		// reading "x 100"; row order follows dictionary enumeration.
		foreach (KeyValuePair<int, int> pair in dic) {
			CurrencyInfoPO currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(pair.Key);
			@global.UI_BJ_icon_4 awardItem = @global.UI_BJ_icon_4.CreateInstance();
			awardItem.m_icon.icon = UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
			awardItem.m_Text_shu.text = "x " + pair.Value;
			_fui.m_com.m_List_daoju.AddChild(awardItem);
			this.handler = handler;
		}
		if (desc != string.Empty) {
			_fui.m_com.m_desc.text = desc;
		} else {
			_fui.m_com.m_desc.text = "获得以下物品：";
		}
		
	}
	
	private void OnCloseButtonClick(FUIEventCallBack callback) {
		// The popup is asked to close before handler runs, so anything the handler opens is shown
		// after this close request.
		SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
		if (this.handler != null) {
			this.handler();
			handler = null;
		}
	 
		SingletonManagerBase<CoroutineManger> .GetInstance().StartCoroutine(Delay());

	}

	IEnumerator Delay(){
		yield return new WaitForSeconds (0.5f);

		if (this.CloseHandler != null) {
			this.CloseHandler();
			CloseHandler = null;
		}
	}


	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_RewardTips fui = UI_RewardTips.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_RewardTipsVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_RewardTipsVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		_fui = window as UI_RewardTips;
	}
}
