/*
 * Pause popup shown during a run. ReStart caches the player controller, stops its sound and
 * requests an interstitial ad. The exit button moves the game from pause to the result flow and
 * closes the popup. The back button resumes play and restores the player's sound. The cached
 * player field links ReStart to Refuse: Refuse resumes sound only if ReStart found a controller.
 */
using UnityEngine;
using FairyGUI;
using game;
public class FUIWindow_GamePauseUIVO : FUIWindowBase	
{
	protected game.UI_GamePauseUI _fui;
    private PlayerController player;

	public FUIWindow_GamePauseUIVO()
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
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        if (player != null)
        {
            player.StopSound();
        }
        SingletonManagerBase<ADManager>.GetInstance().ShowInsertionAd();
    }



    private void Exit(FUIEventCallBack callBack)
	{
        // The state change to the result flow happens before the popup is closed.
        GameManager.PauseToResult();
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
	}

    private void Refuse(FUIEventCallBack callBack)
    {
        // The game state is resumed first, then the popup closes, and sound comes back last. Sound
        // is skipped when no controller was cached.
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
        game.UI_GamePauseUI window = game.UI_GamePauseUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GamePauseUIVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GamePauseUIVO>();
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
        _fui = (game.UI_GamePauseUI)window;

	}
}
