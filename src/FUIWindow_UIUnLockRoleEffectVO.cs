/*
 * Unlock celebration popup showing a character's 3D model with an unlock particle effect.
 * Initialize loads the model into the panel taken from the UI in InitOnAwake, so it must follow
 * InitOnAwake, and it replaces any previous effect. Taps are blocked until ReStart's t_TimeControl
 * transition completes. A tap then closes the popup, runs jueseshegnji at once and the handler 0.5
 * seconds later, each only once.
 */
using UnityEngine;
using System.Collections;
using System;
using FairyGUI;
using game;

public class FUIWindow_UIUnLockRoleEffectVO : FUIWindowBase {
	public UI_SelectPlayer3DCom panel;
	protected EffectBase effect = null;
	protected GoWrapper wrapper = null;

	private bool guard;
	private Action handler;
	private Action jueseshegnji;

	protected UI_UIUnLockRoleEffect _fui;

	public FUIWindow_UIUnLockRoleEffectVO() {}

	public override void InitOnAwake() {
		base.InitOnAwake();
		SingletonManagerBase<FUIEventManager> .GetInstance().AddCustomEvent(_fui.m_AnyClick, delegate(FUIEventCallBack callback) {
			if (this.guard) {
				return;
			}
			SingletonManagerBase<FUIPopupManager> .GetInstance().ClosePopup(this);
			SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(Delay());
			if (this.jueseshegnji != null) {
				this.jueseshegnji();
				this.jueseshegnji = null;
			}
			// guard is set again after a handled tap, so repeat taps before the next ReStart are
			// ignored.
			this.guard = true;
		});

		panel = _fui.m_3dRole;
		this.guard = true;
	}

	IEnumerator Delay() {
		yield return new WaitForSeconds(0.5f);
		if (this.handler != null) {
			this.handler();
			this.handler = null;
		}
	}

	public override void ReStart() {
		base.ReStart();
		_fui.t_TimeControl.Play(delegate() {
			this.guard = false;
		});
	}

	public void Initialize(int playerId, Action handler=null, Action jueseshegnji=null) {
		this.handler = handler;
		this.jueseshegnji = jueseshegnji;
		PlayerInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);

		// The model is placed at (0, -300, 1000) with scale 100 on each axis, then the "ui_select"
		// trigger starts its animation.
		panel.Loader(info, new Vector3(0, -300, 1000), Vector3.one * 100);
		panel.Controller.SetTrigger("ui_select");




		DestroyEffect();
		effect = SingletonManagerBase<EffectPoolManager> .GetInstance().SpawnEffectBase(EffectId.hero_unlock_effect);
		// With AutoRelease off, the effect stays until DestroyEffect calls DestoryThis, which also
		// happens when Initialize runs again.
		effect.AutoRelease = false;
		effect.ReStart();
		wrapper = new GoWrapper(effect.gameObject);
		this._fui.m_effect.SetNativeObject(wrapper);
	}

	public void DestroyEffect() {
		if (wrapper != null) {
			if (wrapper.wrapTarget != null) {
				wrapper.wrapTarget = null;
			}
			wrapper = null;
		}
		if (effect != null) {
			effect.DestoryThis();
			effect = null;
		}
	}



	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_UIUnLockRoleEffect fui = UI_UIUnLockRoleEffect.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_UIUnLockRoleEffectVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_UIUnLockRoleEffectVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		this._fui = window as UI_UIUnLockRoleEffect;
	}
}
