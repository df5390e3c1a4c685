/*
 * Waiting indicator whose ReStart starts the spinner transition looping.
 */
using UnityEngine;
using FairyGUI;
using game;

public class FUIWindow_WaitUIVO : FUIWindowBase {
	protected UI_WaitUI _fui;

	public FUIWindow_WaitUIVO() {
	}

	public override void ReStart() {
		base.ReStart();
		// The playing check keeps a repeated ReStart from restarting the loop; a times value of -1
		// in FairyGUI's Transition.Play repeats without end, here with no delay or callback.
		if (!this._fui.m_comWaitIcon.t_ani_start.playing) {
			this._fui.m_comWaitIcon.t_ani_start.Play(-1, 0f, null);
		}
	}

	public static FUIWindowBase CreateWindow() {//1.加载包名
		UIPackage.AddPackage("UI/game");
		UI_WaitUI fui = UI_WaitUI.CreateInstance();
		//有UIRoot
		GRoot.inst.AddChild(fui);
		// 获得obj
		FUIWindow_WaitUIVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_WaitUIVO>();
		window.SetWindow(fui);
		return window;
	}

	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		this._fui = window as UI_WaitUI;
	}
}
