/*
 * Exit confirmation popup. CreateWindow loads the "UI/game" package, builds a UI_GameExitUI view,
 * adds this component to the view's GameObject and passes the view to SetWindow. SetWindow must
 * run before InitOnAwake, because the button bindings read _fui. The exit button quits the
 * application, and the back button only closes the popup.
 */
using UnityEngine;
using FairyGUI;
using game;
public class FUIWindow_GameExitUIVO : FUIWindowBase
{
	protected UI_GameExitUI _fui;
	public FUIWindow_GameExitUIVO()
	{

	}


	public override void InitOnAwake()
	{
	
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_tanchaung.m_Btn_exit, Exit);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_tanchaung.m_Btn_back, Refuse);

	}

	public override void ReAwake()
	{

	}

	public override void ReStart()
	{
	}

	private void Exit(FUIEventCallBack callBack)
	{
        // In the Unity editor this call has no effect; it only ends a built player.
        Application.Quit();
	}

    private void Refuse(FUIEventCallBack callBack)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_GameExitUI window = UI_GameExitUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GameExitUIVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GameExitUIVO>();
		vo.SetWindow(window);
		return vo;
	}
	/// <summary>
	/// 除了调用基类。这里需要设置UI好的类
	/// </summary>
	/// <param name="window"></param>
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_GameExitUI)window;

	}
}
