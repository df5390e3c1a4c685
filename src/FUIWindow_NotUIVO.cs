/*
 * Popup with three buttons, each of which closes it first: one only closes, one switches to the
 * egg interface and posts "onOpenEgg" with HomeUpgrade as its payload, and one returns to the home
 * interface and posts "immshow".
 */
using UnityEngine;
using FairyGUI;
using game;

public class FUIWindow_NotUIVO : FUIWindowBase {
	protected UI_NotUI _fui;

	public FUIWindow_NotUIVO() {
	}

	public override void InitOnAwake() {
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(this._fui.m_Btn_guanbi, delegate(FUIEventCallBack callBack) {
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);

		});

		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(this._fui.m_Btn_shengji1, delegate(FUIEventCallBack callBack) {
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
			Global.ChangeInterface(FUIInterfaceId.EggUI);	
			NotificationCenter.DefaultCenter().PostNotification("onOpenEgg", FUIInterfaceId.HomeUpgrade);
		});

		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(this._fui.m_Btn_shengji2, delegate(FUIEventCallBack callBack) {
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
			//跳转到主界面
			Global.ChangeInterface(FUIInterfaceId.Home);	
			NotificationCenter.DefaultCenter().PostNotification("immshow");
		});
	}

	/// <summary>
	/// ReStart is overridden with an empty body, so nothing is reset when the popup is shown again.
	/// </summary>
	public override void ReStart() {
	}



	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_NotUI fui = UI_NotUI.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_NotUIVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_NotUIVO>();
		window.SetWindow(fui);
		return window;
	}

	/// <summary>
	/// InitOnAwake binds buttons through _fui, so SetWindow must run first, as CreateWindow does.
	/// </summary>
	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		this._fui = window as UI_NotUI;
	}
}
