/*
 * Shows a newly unlocked motor as a rotated, enlarged 3D prefab inside the popup and closes on a
 * tap anywhere. Initialize releases any earlier prefab, then loads the new one and wraps it in a
 * GoWrapper for the icon slot; DisposeWindow releases it too. The guard flag blocks taps from
 * awake until 1.5 seconds after each ReStart, except while the game is paused. On close the stored
 * handler runs once and the home buttons are told to refresh.
 */
using UnityEngine;
using System.Collections;
using System;
using FairyGUI;
using game;

public class FUIWindow_NewitemsUIVO : FUIWindowBase {
	private ResPrefabId motor;
	private GoWrapper wrapper;
	private bool guard;
	private Action handler;

	protected UI_NewitemsUI _fui;

	public FUIWindow_NewitemsUIVO() {
	}

	public override void InitOnAwake() {
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(_fui.m_AnyClick, delegate(FUIEventCallBack callback) {
			// Taps are ignored while guard is set unless gameStage is Pause; after a handled tap
			// guard is set again, so a second tap before the next ReStart does nothing.
			if (this.guard && SingletonManagerBase<GameManager> .GetInstance().gameStage != GameState.Pause) {
				return;
			}

			SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
			if (this.handler != null) {	
				this.handler();
				this.handler = null;
			}
			NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
			this.guard = true;
		});
		this.guard = true;
	}

	IEnumerator Delay2() {
		yield return new WaitForSeconds(0.8f);
		if (this.handler != null) {
			this.handler();
			this.handler = null;
		}
	}

	public override void ReStart() {
		base.ReStart();
		StartCoroutine(Delay());
	}

	IEnumerator Delay() {
		yield return new WaitForSeconds(1.5f);
		this.guard = false;
	}

	public void Initialize(int motorId, Action handler) {
		this.handler = handler;
		// Releasing first keeps repeated Initialize calls from leaving earlier prefabs loaded and
		// wrapped.
		UnloadIfNeeded();


		MotorInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(motorId);
		motor = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(info.resId);
		// Scale 150 on every axis and a 150 degree turn about Y size and orient the model for the
		// UI slot.
		motor.obj.transform.localScale = new Vector3(150, 150, 150);
		motor.obj.transform.localEulerAngles = new Vector3(0, 150, 0);
		wrapper = new GoWrapper(motor.obj);
		this._fui.m_Com_jianzhujiesuo.m_icon.SetNativeObject(wrapper);
	}

	public void UnloadIfNeeded() {
		if (this.motor != null) {
			SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(motor.obj);
			motor = null;
		}

		if (wrapper != null) {
			if (wrapper.wrapTarget != null) {
				wrapper.wrapTarget = null;
			}
			wrapper = null;
		}
	}


	public override void DisposeWindow() {
		UnloadIfNeeded();
		base.DisposeWindow();
	}

	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_NewitemsUI fui = UI_NewitemsUI.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_NewitemsUIVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_NewitemsUIVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		this._fui = window as UI_NewitemsUI;
	}
}
