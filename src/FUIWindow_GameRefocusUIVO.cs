/*
 * Refocus popup with a single button. ReStart caches the player controller and stops its sound.
 * The button returns the game from pause, closes the popup and resumes that same controller's
 * sound. It follows the pause popup's back path but shows no ad and has no exit option.
 */
using UnityEngine;
using FairyGUI;
using game;

public class FUIWindow_GameRefocusUIVO : FUIWindowBase	
{
	protected game.UI_GameRefocusUI _fui;
    private PlayerController player;

	public FUIWindow_GameRefocusUIVO()
	{

	}


	public override void InitOnAwake()
	{
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_dialog.m_Btn_C, Refuse);
	

	}

	public override void ReAwake()
	{

	}

	public override void ReStart()
	{
        // The controller is looked up again each time the popup restarts, so Refuse always acts on
        // the one found at display time. A null result leaves sound untouched on both sides.
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        if (player != null)
        {
            player.StopSound();
        }
    }


    private void Refuse(FUIEventCallBack callBack)
    {
        GameManager.PauseToGame();
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
        if (player != null)
        {
            player.ResumeSound();
        }
    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
        game.UI_GameRefocusUI window = game.UI_GameRefocusUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GameRefocusUIVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GameRefocusUIVO>();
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
        _fui = (game.UI_GameRefocusUI)window;

	}
}
