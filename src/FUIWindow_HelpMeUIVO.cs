/*
 * A revive countdown popup shown when a run fails. ReStart uses ADManager's readiness callback to
 * show either the ad button m_Btn_mianfei or the paid button m_Btn_fuhuo. It then prices the paid
 * revive, starts the GotoResult countdown and loads the hero model. When the countdown runs out or
 * close is pressed, the popup closes and GameManager.GameToTryPlay is called; a paid or ad revive
 * goes through CallGameRevive instead. The isPause field is shared state: buttons and the popups
 * they open set it to freeze the countdown and clear it to resume.
 */
using System.Collections;
using FairyGUI;
using UnityEngine;
using game;
using @global;

public class FUIWindow_HelpMeUIVO : FUIWindowBase
{
    ResPrefabId hero;
    GoWrapper wrapper;
    Animator anim;
    public bool isPause;
	public override void InitOnAwake()
	{
		// The fuhuo button is passed as the event data so ResetRunGame can cast callback.data back
		// to UI_Btn_HS_TB_TZ_2 and read its consume info.
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com.m_Btn_fuhuo,(callback)=>ResetRunGame(callback),_fui.m_com.m_Btn_fuhuo);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com.m_Btn_mianfei,(callback)=>FreeResetRunGame(callback),null);
		// Closing takes the same exit as an expired countdown, but without the iOS interstitial;
		// on iOS the banner is hidden first.
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com.m_Btn_close,(callback)=>{
            if (Global.IsIOSPlatform())
            {
                ADManager.GetInstance().HideBanner();    
            }
			
            FUIPopupManager.GetInstance().ClosePopup(this, true);
        GameManager.GameToTryPlay();  },null);
    }
	
	public override void ReAwake()
	{
		
	}
    int toResultTime = 5;

	
    private void OnInitWindow()
    {
        Init();
    }

    void Init()
    {
        _fui.m_com.m_Btn_close.visible = true;
    }
	

    public IEnumerator PlayDeter()
    {
        yield return new WaitForSeconds(0.1f);
        if (anim != null)
        {
            anim.Play("hero_cry");
        }
    }
    /// <summary>
    /// Releases any earlier model first, so each ReStart shows one hero. The run role's resId model
    /// is scaled to 165, turned 180 degrees about Y, placed 500 along Z and shown in m_Graph_Help
    /// through a GoWrapper.
    /// </summary>
    public void Load()
    {
        UnloadIfNeeded();
        PlayerInfoPO paoPO = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.runRolePlayerId);

        hero = ResPrefabManager.GetInstance().GetPrefab(paoPO.resId);
            
        hero.obj.transform.localScale = new Vector3(165, 165, 165);
        hero.obj.transform.localEulerAngles = new Vector3(0, 180, 0);
        hero.obj.transform.localPosition = new Vector3(0, 0, 500);
        wrapper = new GoWrapper(hero.obj);
        _fui.m_com.m_Graph_Help.SetNativeObject(wrapper);
        anim = hero.obj.GetComponentInChildren<Animator>();
        StartCoroutine(PlayDeter());
    }
	
	/// <summary>
	/// The wrapper is emptied before the prefab goes back to ResPrefabManager, so the graph no
	/// longer holds the disposed object; anim is dropped with it, and a late PlayDeter then skips
	/// its clip.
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
            anim = null;
        }
    }
    
    public override void DisposeWindow()
    {
        UnloadIfNeeded();
        base.DisposeWindow();
    }

	public override void ReStart()
	{
        isPause = false;
        // The callback shows exactly one revive button: the free one when the reward ad is ready,
        // else the paid one.
        ADManager.GetInstance().IsAwardADReady(ADManager.ADID.game_revive, (isOpen) =>
        {
            _fui.m_com.m_Btn_mianfei.visible = isOpen;
            _fui.m_com.m_Btn_fuhuo.visible = !isOpen;
        });
        // Cost is ReviveGameCount plus one: 0 gives 1, 2 gives 3.
        int reviveCurrency = GameManager.GetInstance().ReviveGameCount + 1;
        _fui.m_com.m_Btn_fuhuo.InitReviveGame(Global.GetConstants().reviveGameConsumeId, reviveCurrency);
        Init();
        StartCoroutine(GotoResult());
        Load();
    }

    /// <summary>
    /// Each unpaused frame sets the fill to remaining time over toResultTime, then subtracts the
    /// frame time; with 5 seconds, after 2.5 seconds the fill is 0.5. While isPause is set the
    /// remaining time is frozen, and the loop ends on the first frame whose remaining time is at or
    /// below zero.
    /// </summary>
    IEnumerator GotoResult()
    {
        int timeCount = toResultTime;
        float raidoCount = toResultTime;
        _fui.m_com.m_cooldown.t_cooldown.Play();
        while (true)
        {
            if (isPause)
            {
                yield return 0;
                continue;
            }
            _fui.m_com.m_coodownRaido.fillAmount = raidoCount / toResultTime;
            raidoCount -= Time.deltaTime;
            timeCount -= 1;
            yield return null;
            if (raidoCount <= 0)
            {
                break; 
            }
        }
        FUIPopupManager.GetInstance().ClosePopup(this, true);
        if (Global.IsIOSPlatform())
        {
            ADManager.GetInstance().PlayVideo(ADManager.ADID.helpToResult_interstitial,(type, desc) =>
            {
                Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
            });    
        }
        
        GameManager.GameToTryPlay();
    }
    /// <summary>
    /// Shared by the paid and ad revive paths: closes the popup, has GameManager revive the run,
    /// calls TimeManager.DoTimeScale with 0.3 and 1, and posts "u_g_f_white".
    /// </summary>
    void CallGameRevive()
    {

        FUIPopupManager.GetInstance().ClosePopup(this, true);
        GameManager.GetInstance().CallGameRevive();

        TimeManager.GetInstance().DoTimeScale(0.3f, 1f);
        NotificationCenter.DefaultCenter().PostNotification("u_g_f_white");
        Global.StatisticsCaoNFH();
    }
    /// <summary>
    /// A failed Consume pauses both the countdown and the t_cooldown transition. It then opens a
    /// GoldBrick top-up popup in the pay version, or a text box otherwise; either one's callback
    /// unpauses both.
    /// </summary>
    void ResetRunGame(FUIEventCallBack callBack)
    {
        UI_Btn_HS_TB_TZ_2 mybtn = (UI_Btn_HS_TB_TZ_2)callBack.data;
        if (ConsumeManager.GetInstance().Consume(mybtn.myReviveConsumeInf, true))
        {
            
            CallGameRevive();
            Global.currencyresurgence();
        }
        else
        {
            isPause = true;
            _fui.m_com.m_cooldown.t_cooldown.timeScale = 0;
            if (Global.IsPayVersion())
            {
                Global.loseuigiftshowsum();
                if (Global.IsIOSPlatform())
                {
                    ADManager.GetInstance().HideBanner();  
                }
                FUIWindow_juesekubaoVO popup = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
                popup.targetCurrencyType = (int)Currency.GoldBrick;
                popup.handler = () =>
                {
                    isPause = false;
                    _fui.m_com.m_cooldown.t_cooldown.timeScale = 1;
                    if (Global.IsIOSPlatform())
                    {
                        ADManager.GetInstance().PlayVideo(ADManager.ADID.banner,(type, desc) =>
                        {
                            Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
                        });    
                    }
                   
                };
            }
            else
            {
                Global.TextPopupBox("超能卡不足！", () =>
                {
                    isPause = false;
                    _fui.m_com.m_cooldown.t_cooldown.timeScale = 1;
                });
            }
        }
    }

    /// <summary>
    /// isPause doubles as a re-entry guard, so taps while an ad or top-up popup is open are
    /// ignored; ad result type 1 revives, any other type resumes the countdown.
    /// </summary>
    void FreeResetRunGame(FUIEventCallBack callBack)
    {
        if (isPause)
            return;
        isPause = true;

        ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.game_revive, (type, desc) =>
        {
            Debug.Log("------------HelpMe AD:" + type + "|desc:" + desc);
            if (type == 1)
            {
                CallGameRevive();
                Global.movieresurgence();
            }
            else
            {
                isPause = false;
            }
        });

    }

    public static FUIWindowBase CreateWindow( )
    {
        UIPackage.AddPackage("UI/game");
        UI_HelpMeUI window = UI_HelpMeUI.CreateInstance( );
        GRoot.inst.AddChild(window);
        FUIWindow_HelpMeUIVO name = window.displayObject.gameObject.AddComponent<FUIWindow_HelpMeUIVO>();
        name.SetWindow(window);
        return name;
    }
    protected UI_HelpMeUI _fui;

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HelpMeUI)window;
        OnInitWindow();
    }
}
