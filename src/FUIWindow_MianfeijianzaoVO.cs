/*
 * A free-build video popup. Init shows the user's videoBuildCount and builds a UI model of the
 * selected hero through PlayerManager, at 500 along Z and scale 100. The model gets a random
 * free-action speed, ShowMuchui on and the "hero_build2" action. The video button closes the
 * popup, then plays the build_video reward ad; result 1 runs handler once and clears it, any other
 * result shows GoOnVideoPopupBox with the ad's description.
 */
using FairyGUI;
using UnityEngine;
using game;

public class FUIWindow_MianfeijianzaoVO : FUIWindowBase
{
    /// <summary>
    /// Set by the opener; runs only after a completed ad and is cleared afterwards, so one ad gives
    /// one call.
    /// </summary>
    public System.Action handler;
    UIPlayerController controller;
    ResPrefabId hero;
    GoWrapper wrapper;

	public override void InitOnAwake()
	{
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_guanbi,ClickClose,null);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_dakai, OnVideoClick, null);
        
	    Init();
	}

	public override void ReStart()
	{
		
	}

    void Init()
    {
        SUser user = UserDataManager.GetInstance().GetUser();
        _fui.m_Kanshipin.m_Text.text = "剩余" + user.videoBuildCount + "次";
        CreatPlayer();
    }
    void CreatPlayer()
    {
        SUser user = UserDataManager.GetInstance().GetUser();
        PlayerInfoPO player = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(user.selectHeroId);
        controller = PlayerManager.GetInstance().UICreatePlayer(player.uiResId, new Vector3(0, 0, 500), new Vector3(100, 100, 100));
        controller.RandomFreeActionSpeed();

        controller.ShowMuchui(true);
        wrapper = new GoWrapper(controller.gameObject);
        _fui.m_Kanshipin.m_player.m_role.SetNativeObject(wrapper);
        controller.SetAniActionName("hero_build2",false);
    }

    /// <summary>
    /// Empties the wrapper before releasing the hero prefab, so the graph drops its reference
    /// first; hero is only released when set.
    /// </summary>
    void UnloadIfNeeded()
    {
        if (wrapper != null && wrapper.wrapTarget != null)
        {
            wrapper.wrapTarget = null;
        }
        if (hero != null)
        {
            ResPrefabManager.GetInstance().Dispose(hero.obj);
            hero = null;
        }
    }

    void ClickClose(FUIEventCallBack callBack)
    {
        FUIPopupManager.GetInstance().ClosePopup(this, false);
    }
    void OnVideoClick(FUIEventCallBack callback)
    {
        // The popup is closed before the ad starts; the callback still reaches this instance's
        // handler through the closure.
        FUIPopupManager.GetInstance().ClosePopup(this, false);
        Global.trialheroclickmovie1();
        ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.build_video, (type, desc) =>
        {
            if (type == 1)
            {
                if (handler != null)
                {
                    handler();
                    handler = null;
                }
                Global.clickbudingvideosuccessnum();
            }
            else
            {
                Global.GoOnVideoPopupBox(desc);
                Global.clickbudingvideostopnum();
            }
        });
    }

	public static FUIWindowBase CreateWindow( )
	{
	    UIPackage.AddPackage("UI/game");
	    UI_Mianfeijianzao window = UI_Mianfeijianzao.CreateInstance( );
	    GRoot.inst.AddChild(window);
	    FUIWindow_MianfeijianzaoVO name = window.displayObject.gameObject.AddComponent<FUIWindow_MianfeijianzaoVO>();
	    name.SetWindow(window);
	    return name;
	}
    
	protected UI_Mianfeijianzao _fui;

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Mianfeijianzao)window;
	}
}
