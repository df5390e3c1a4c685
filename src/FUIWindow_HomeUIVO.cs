/*
 * Drives the home screen, where the player picks a home scene and a hero, sees upgrade hints,
 * opens shops, gift packs and settings, and starts a run. InitOnAwake wires every button and
 * notification once, builds the ordered list of selectable homes and may show a first-launch gift.
 * ReStart runs each time the screen comes back: it syncs the selection with saved user data,
 * refreshes hints, plays ads and cycles gift popups. Several static fields keep the gift rotation
 * and first-entry flags alive across window instances. OnUpdate keeps hint bubbles pinned over the
 * hero's head and runs the idle ripple timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using game;

public class FUIWindow_HomeUIVO : FUIWindowBase
{
    //FUI界面
    protected UI_HomeUI _fui;
    /// <summary>
    /// Id of the home shown on entry, read from user data in ReStart and rewritten in GameStart;
    /// InRunGame uses it to pick which statistics call to make.
    /// </summary>
    private int _selectHomeId;

    /// <summary>
    /// Selectable homes in prototype-dictionary order, filled once by GetHomeInfs; every index held
    /// in _selectIndex points into this list.
    /// </summary>
    private List<HomeInfoPO> _homeInfs = new List<HomeInfoPO>();

    /// <summary>
    /// Position of the current home in _homeInfs; ClickLeft and ClickRight keep it within 0 to
    /// Count - 1.
    /// </summary>
    private int _selectIndex;

    private string checkPay = "checkPay";
    private string NOTIFY_CHECK_PAY = "1900";

    //小精灵礼包首次进游戏是否弹出
    public static int showGiftCount = 0;
    /// <summary>
    /// Next entry of the GetGifts list to feature in ReStart's gift popup; it wraps to 0 after the
    /// last entry.
    /// </summary>
    public static int showGiftIndex = 0;
    public static bool ahuIsShow;

    /// <summary>
    /// The _fui.m_* fields are used straight away, so SetWindow must already have assigned _fui
    /// before this runs.
    /// </summary>
    public override void InitOnAwake()
    {
        // Each button is bound to a handler once here; nearly all of those handlers return early
        // unless HomeManager reports the home scene as ready.
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_kaishi, InRunGame);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_qianghua, HomeUpgrade);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_zhu, InPlayerUpgrade);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_shezhi, InGameSetting);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_gouwu, InPayTheMall);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_baoxianxiang, OpenBox);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_Task, OpenTask);

        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_huodong, OpenPropGift);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_goumaijuese, OpenPlayerGift);

        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_zuoyou.m_Btn_zuo, ClickLeft);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_zuoyou.m_Btn_you, ClickRight);

        // "u_home_refreshbtn" lets other screens ask for the hint badges and gift buttons to be
        // refreshed; "immshow" makes the idle ripple appear on the next frame.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshBtn, "u_home_refreshbtn");
        BXSDKTools.AddObserver(this, AndroidExit, "1003");

        NotificationCenter.DefaultCenter().AddObserver(this, immShowRipple, "immshow");

        // Treasure-chest entry. It is ignored during the tutorial or while the chest is hidden.
        // When a chest is free it opens the free popup; otherwise it opens the paid pack window.
        // Both paths open the chest with a type flag of 1 or 0 and then post "baoXiangVisiable"
        // false to hide it.
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_libao, (FUIEventCallBack callBack) =>
        {
            if (TeachManager.IsTeach())
            {
                return;
            }
            if (!HomeControl.isBaoXiangVisiable)
            {
                return;
            }
            if (Global.IsFreeBaoXiang())
            {
                //免费礼包
                FUIWindow_mianfeilibaoComVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.mianfeilibaoCom) as FUIWindow_mianfeilibaoComVO;
                window.baoxiangHandler = () =>
                {
                    Global.OpenBaoXiang(1);
                    NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", false);
                };
            }
            else
            {
                FUIWindow_juesekubaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
                window.baoxiangHandler = () =>
                {
                    Global.OpenBaoXiang(0);
                    NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", false);
                };
            }

        }, null);


        //电动车(手机坞)
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_motuo, (FUIEventCallBack callBack) =>
        {
            // SetupVisible(-1) is passed before the click is recorded for statistics.
            FUIWindow_GamemotoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.Gamemoto) as FUIWindow_GamemotoVO;
            window.SetupVisible(-1);
            Global.menuclickmotor();
        }, null);


        //飞飞礼包交互
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_feifei, (FUIEventCallBack callBack) =>
        {
            // PopFeiFeiGift returns the window it opened, so a role bought there can switch the
            // home hero through ChangeRole.
            FUIWindow_haohualibaoVO fui = Global.PopFeiFeiGift(null);
            fui.ChangeRoleHandler = (int playerId) =>
            {
                ChangeRole(playerId);
            };

        }, null);

        //阿狸礼包按钮
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_btnAhu, (FUIEventCallBack callBack) =>
        {
            // Ignores clicks while the home scene is not ready.
            if (!HomeManager.GetInstance().isRandyHome())
            {
                return;
            }
            FUIWindow_AhuGiftVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.AhuGift) as FUIWindow_AhuGiftVO;
            window.ChangeRoleHandler = (int pid) =>
            {
                ChangeRole(pid);
            };

        }, null);



        // Must run before ReStart, because GetSelectIndex and the arrow logic read _homeInfs.
        GetHomeInfs();

        // The shop button appears only in the paid build.
        _fui.m_Btn_gouwu.visible = Global.IsPayVersion();

        // On the first home entry of a session, outside the tutorial and in the paid build, at
        // most one gift popup is shown. The pet gift comes first, then the GetGift1s pack, then
        // the GetGifts pack.
        if (Constant.isFirstInGame && !TeachManager.IsTeach() && Global.IsPayVersion())
        {
            if (PlayerGiftManager.GetInstance().IsShowGiftWithPet())
            {
                //阿狸礼包
                FUIWindow_AhuGiftVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.AhuGift) as FUIWindow_AhuGiftVO;
                window.ChangeRoleHandler = (int pid) =>
                {
                    ChangeRole(pid);
                };
            }
            else if (PlayerGiftManager.GetInstance().IsShowBuyGift1())
            {
                FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                window.Initialize(PlayerGiftManager.GetInstance().GetGift1s(), -1);
                window.ChangeRoleHandler = (int pid) =>
                {
                    ChangeRole(pid);
                };

            }
            else if (PlayerGiftManager.GetInstance().IsShowBuyGift())
            {
                FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;

                List<PlayerGiftInfoPO> infos = PlayerGiftManager.GetInstance().GetGifts();
                int selectPlayerId = -1;
                // Random.Range(int, int) excludes its upper bound, so selectIndex runs from 0 to
                // Count - 1. Index 0 keeps selectPlayerId at -1, so the window opens with no
                // preselected hero. Any other index, for example 2 of 4, preselects
                // infos[2].playerId.
                int selectIndex = UnityEngine.Random.Range(0, infos.Count);
                if (selectIndex != 0)
                {
                    selectPlayerId = infos[selectIndex].playerId;
                }

                window.Initialize(infos, selectPlayerId);
                window.ChangeRoleHandler = (int pid) =>
                {
                    ChangeRole(pid);
                };
            }

        }

        // A saved selectHeroId of 0 means no hero has been chosen yet, so both defaults fall back
        // to hero 2001. Otherwise both take the saved hero.
        if (Constant.isFirstInGame)
        {
            Constant.DefaultSelectHeroId = UserDataManager.GetInstance().GetUser().selectHeroId == 0 ? 2001 : UserDataManager.GetInstance().GetUser().selectHeroId;
            Constant.ResultUITryHeroId = UserDataManager.GetInstance().GetUser().selectHeroId == 0 ? 2001 : UserDataManager.GetInstance().GetUser().selectHeroId;
        }

        _fui.t_AndroidScatter.Play();
    }

    /// <summary>
    /// Switches the 3D hero, then writes the choice to Constant and to the saved user so that later
    /// ReStart and InRunGame calls read the same hero.
    /// </summary>
    private void ChangeRole(int playerId)
    {
        HomeManager.GetInstance().ChangeRole(playerId);

        Constant.Select_HeroId = playerId;
        SUser user = UserDataManager.GetInstance().GetUser();
        user.selectHeroId = playerId;
        UserDataManager.GetInstance().SoleSaveUser();

    }

    public UI_HomeUI GetHomeUI()
    {
        return _fui;
    }

    public override void ReAwake()
    {

    }

    /// <summary>
    /// Decides whether the start button shows the video mark. That happens only when the selected
    /// hero is locked, has no running demo timer, and still has try uses left. Heroes 2002, 2003
    /// and 2015, which CustomHomeUIUnLockIn grants when homes unlock, never show the mark.
    /// </summary>
    private bool IsVideoPlayer()
    {
        SPlayer user = UserDataManager.GetInstance().GetPlayer(UserDataManager.GetInstance().GetUser().selectHeroId);
        if (user.isLock)
        {
            if (user.id == 2002 || user.id == 2003 || user.id == 2015)
            {
                return false;
            }

            // A positive value means a timed demo is already running for this hero, so it can
            // start without a video.
            long endTime = Global.getPlayerDemoTimeSecondInfo(user.id);
            if (endTime > 0)
            {
                return false;
            }
            if (user.tryCount > 0)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Runs on every return to the home screen. It hides the gift-related buttons first; RefreshBtn
    /// then shows again only those whose conditions hold.
    /// </summary>
    public override void ReStart()
    {
        _fui.m_com_ripple.visible = false;

        _fui.m_Btn_goumaijuese.visible = false;
        _fui.m_Btn_motuo.visible = false;
        _fui.m_Btn_feifei.visible = false;
        _fui.m_Btn_huodong.visible = false;

        _fui.m_btnAhu.visible = false;

        TeachManager.GetInstance().ReStartHomeUI(this);

        _fui.m_Btn_bisia.m_videoMark.visible = false;
        // The video mark is set before the selection fields below are updated, so it reflects the
        // hero saved in user data.
        _fui.m_Btn_kaishi.m_videoMark.visible = IsVideoPlayer();

        int multiple = UserDataManager.GetInstance().GetUser().scoreMultiple;
        long score = UserDataManager.GetInstance().GetUser().highScores;

        _fui.m_BJ_defen.SetScoreMultiple(multiple);
        _fui.m_BJ_defen.SetScore(score);


        // The selection is rebuilt from DefHomeId each time. If that id is not in _homeInfs,
        // GetSelectIndex falls back to index 0.
        _selectHomeId = UserDataManager.GetInstance().DefHomeId;
        _selectIndex = GetSelectIndex();

        Constant.Select_HomeId = _selectHomeId;
        Constant.Select_HeroId = UserDataManager.GetInstance().GetUser().selectHeroId;

        AudioManager.PlayBGM(SoundId.home_bgm);

        // During the tutorial the arrows appear only when more than one listed home is unlocked.
        // For example, with homes 1 and 2 unlocked and 3 locked, actCount is 2 and the arrows
        // show. Outside the tutorial the arrows always show and m_Btn_bisia is hidden.
        if (TeachManager.IsTeach())
        {
            int actCount = 0;
            for (int i = 0; i < _homeInfs.Count; i++)
            {
                HomeInfoPO homeInfo = _homeInfs[i];
                SHome home = UserDataManager.GetInstance().GetHome(homeInfo.id);
                if (!home.isLock)
                {
                    actCount++;
                }
            }
            if (actCount > 1)
            {
                _fui.m_Btn_zuoyou.visible = true;
            }
        }
        else
        {
            _fui.m_Btn_bisia.visible = false;
            _fui.m_Btn_zuoyou.visible = true;
        }

        RefreshBtn();

        // Must come after _selectIndex is recomputed, because it decides which arrow ends are
        // hidden.
        SetHomeZuoYouBtn();

        if (Global.IsIOSPlatform())
        {
            if (!Global.HasRemoveAd())
            {
                // Random.Range(0, 100) yields 0–99. With ResultToHomeAdOdds at 30, values 0–29
                // play the ad, so the chance is 30%. The ad plays only when the player arrives
                // from the results screen.
                int value = UnityEngine.Random.Range(0, 100);
                if (value < ADManager.GetInstance().ResultToHomeAdOdds && Constant.isResultBackHome)
                {
                    ADManager.GetInstance().PlayVideo(ADManager.ADID.result_to_home, (type, desc) =>
                    {
                        Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
                    });
                }

            }
            // The flag is cleared on iOS whether or not the ad played, so the next home visit does
            // not count as a return from results.
            Constant.isResultBackHome = false;
        }
        else
        {
            ADManager.GetInstance().ShowInsertionAd(false);
        }


        // isFirstInHome is static, so the check for leaked orders runs once per process. A type of
        // 1 from the SDK grants the items for the returned payName.
        if (isFirstInHome)
        {
            BXSDK.CheckOrderLeak((payName, type, desc) =>
            {
                if (type == 1)
                {
                    PayManager.GetInstance().OrderLeakAward(payName);
                }

            });
        }

        isFirstInHome = false;

        // A gift popup appears after enough runs since the last one, outside the tutorial and the
        // first session entry, and only if the results screen did not already show a hero gift.
        // inGameCount is reset to 0 afterwards.
        if (!Constant.isFirstInGame && !TeachManager.IsTeach() && GameManager.inGameCount > GameManager.showGiftCount && !Constant.IsShwoHeroGiftInResultUI)
        {
            if (showGiftCount == 0)
            {
                if (PlayerGiftManager.GetInstance().IsShowBuyGift())
                {
                    List<PlayerGiftInfoPO> infos = PlayerGiftManager.GetInstance().GetGifts();
                    FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                    int selectPlayerId = -1;
                    // Guards against the gift list having shrunk since showGiftIndex was advanced,
                    // for example after a hero was unlocked.
                    int selectIndex = (showGiftIndex >= infos.Count) ? 0 : showGiftIndex;
                    selectPlayerId = infos[selectIndex].playerId;
                    window.Initialize2(PlayerGiftManager.GetInstance().GetGifts(), selectPlayerId);
                    window.ChangeRoleHandler = (int pid) =>
                    {
                        ChangeRole(pid);
                    };
                    // Example with three gifts: visits show entries 0, 1 and 2. After the third
                    // visit showGiftIndex wraps to 0 and showGiftCount becomes 1, so the next
                    // eligible visit tries the GetGift1s pack first.
                    showGiftIndex++;
                    if (showGiftIndex >= infos.Count)
                    {
                        showGiftIndex = 0;
                        showGiftCount = 1;
                    }

                }
                else if (PlayerGiftManager.GetInstance().IsShowBuyGift1())
                {
                    List<PlayerGiftInfoPO> infos = PlayerGiftManager.GetInstance().GetGift1s();
                    FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                    window.Initialize(PlayerGiftManager.GetInstance().GetGift1s(), -1);
                    window.ChangeRoleHandler = (int pid) =>
                    {
                        ChangeRole(pid);
                    };
                }
            }
            else
            {
                // Second phase. The GetGift1s pack is shown if available, and the rotation returns
                // to phase 0. If it is not available, the GetGifts rotation continues without
                // changing the phase.
                if (PlayerGiftManager.GetInstance().IsShowBuyGift1())
                {
                    List<PlayerGiftInfoPO> infos = PlayerGiftManager.GetInstance().GetGift1s();
                    FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                    window.Initialize(PlayerGiftManager.GetInstance().GetGift1s(), -1);
                    window.ChangeRoleHandler = (int playerId) =>
                    {
                        ChangeRole(playerId);
                    };
                    showGiftCount = 0;
                    ahuIsShow = false;
                }
                else if (PlayerGiftManager.GetInstance().IsShowBuyGift())
                {
                    List<PlayerGiftInfoPO> infos = PlayerGiftManager.GetInstance().GetGifts();
                    FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                    int selectPlayerId = -1;
                    int selectIndex = (showGiftIndex >= infos.Count) ? 0 : showGiftIndex;
                    selectPlayerId = infos[selectIndex].playerId;
                    window.Initialize2(PlayerGiftManager.GetInstance().GetGifts(), selectPlayerId);
                    window.ChangeRoleHandler = (int pid) =>
                    {
                        ChangeRole(pid);
                    };
                    showGiftIndex++;
                    if (showGiftIndex >= infos.Count)
                    {
                        showGiftIndex = 0;
                    }
                }
            }

            GameManager.inGameCount = 0;
        }


        //IOS评分
        if (Global.IsIOSPlatform())
        {

            // A reviewStamp below 100 counts as unset. It is seeded to now plus 259,200,000 ms (72
            // hours), so the first review prompt cannot appear before three days have passed.
            SUser user = UserDataManager.GetInstance().GetUser();

            if (user.reviewStamp < 100)
            {
                user.reviewStamp = BXDateUtil.CurrentMs() + 259200000L; //三天
                UserDataManager.GetInstance().SoleSaveUser();
            }
            if (!TeachManager.IsTeach())
            {
                // The prompt appears only if the remote switch equals 1, the stamp has passed and
                // the device is online. After showing it, the stamp is pushed another three days
                // ahead and saved.
                int swich = BXSDK.GetOLIntParameter("REVIEW_SWITCH");
                if (swich == 1 && user.reviewStamp - BXDateUtil.CurrentMs() < 0 && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    BXSDKManager.NotifySdkUnified("Review", "ShowReviewAlert", string.Empty);
                    user.reviewStamp = BXDateUtil.CurrentMs() + 259200000L; //三天
                    UserDataManager.GetInstance().SoleSaveUser();
                }
            }
        }


        // These one-shot flags are cleared only after all the popup decisions above have read
        // them.
        Constant.isFirstInGame = false;
        Constant.isReleaseGamePopGift = false;
        Constant.IsShwoHeroGiftInResultUI = false;

        // ClickRight(null) moves to the next home with the usual bounds check; the flag is then
        // cleared so this happens once.
        if (Constant.isAutoChangeNextHome)
        {
            ClickRight(null);
            Constant.isAutoChangeNextHome = false;
        }


        if (Global.IsCurrentHomeShowBaoXiang())
        {
            // The chest is made visible everywhere except during the tutorial.
            NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", !TeachManager.IsTeach());
        }

    }

    /// <summary>
    /// Handles the result of a payment check. Type 1 with a non-empty payName grants that purchase.
    /// Type 0 shows the SDK's description text. Any other type does nothing.
    /// </summary>
    private void NotifyCheckPay(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;
        string desc = BXSDKTools.GetDicString(param, "desc");
        string payName = param ["payName"];

        switch (bean.type)
        {
            case 1:
                if (!payName.Equals(string.Empty))
                {//检测到未处理的订单
                    PayManager.GetInstance().PayAward(payName);
                }
                break;
            case 0:
                Global.TextPopupBox(desc);
                break;
        }
    }


    /// <summary>
    /// Skips the entry with id 91 and keeps only prototypes whose type is 1. The order of the list
    /// is the enumeration order of the dictionary's Values.
    /// </summary>
    private void GetHomeInfs()
    {
        IDictionary homes = PropertyManager.GetInstance().GetPrototypeDic<HomeInfoPO>();
        foreach (HomeInfoPO info in homes.Values)
        {
            if (info.id == 91)
            {
                continue;
            }
            if (info.type == 1)
            {
                _homeInfs.Add(info);
            }
        }
    }

    /// <summary>
    /// Linear search for _selectHomeId. A missing id returns 0, the first home.
    /// </summary>
    private int GetSelectIndex()
    {
        for (int i = 0; i < _homeInfs.Count; i++)
        {
            if (_homeInfs[i].id == _selectHomeId)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Hides the left arrow at index 0 and the right arrow at the last index. The index-0 test runs
    /// first, so a list with one home keeps the right arrow visible, and ClickRight then clamps and
    /// returns.
    /// </summary>
    private void SetHomeZuoYouBtn()
    {
        bool isLeft = true;
        bool isRight = true;
        if (_selectIndex == 0)
        {
            isLeft = false;
            isRight = true;
        }
        else if (_selectIndex == _homeInfs.Count - 1)
        {
            isLeft = true;
            isRight = false;
        }
        _fui.m_Btn_zuoyou.m_Btn_zuo.visible = isLeft;
        _fui.m_Btn_zuoyou.m_Btn_you.visible = isRight;
    }

    /// <summary>
    /// Works out which arrows would be shown, passes that to the caller through the out parameters,
    /// and then hides both arrows while the unlock sequence plays. SetOutLockBuding brings them
    /// back.
    /// </summary>
    public void SetInLockBuding(out bool isLeft, out bool isRight)
    {
        bool isL = true;
        bool isR = true;
        if (_selectIndex == 0)
        {
            isL = false;
            isR = true;
        }
        else if (_selectIndex == _homeInfs.Count - 1)
        {
            isL = true;
            isR = false;
        }
        isLeft = isL;
        isRight = isR;

        _fui.m_Btn_zuoyou.m_Btn_zuo.visible = false;
        _fui.m_Btn_zuoyou.m_Btn_you.visible = false;
    }
    public void SetOutLockBuding()
    {
        SetHomeZuoYouBtn();

    }

    /// <summary>
    /// Clears the selection state of the two buttons before the base class disposes the window.
    /// </summary>
    public override void DisposeWindow()
    {
        _fui.m_Btn_qianghua.HideSelect();
        _fui.m_Btn_baoxianxiang.HideSelect();
        base.DisposeWindow();
    }

    /// <summary>
    /// In the paid build, m_Btn_feifei shows when either hero pack can be bought. Its icon is the
    /// GetGift1s art when that pack exists, and the GetGifts art otherwise. The pet-gift button
    /// follows IsShowGiftWithPet. Outside the paid build all gift buttons are hidden.
    /// </summary>
    public void RefreshGiftBtn()
    {
        if (Global.IsPayVersion())
        {
            _fui.m_Btn_goumaijuese.visible = false;
            _fui.m_Btn_feifei.visible = PlayerGiftManager.GetInstance().IsShowBuyGift1() || PlayerGiftManager.GetInstance().IsShowBuyGift();
            if (PlayerGiftManager.GetInstance().IsShowBuyGift1())
            {
                _fui.m_Btn_feifei.m_anniu_feifei.icon = UIPackage.GetItemURL("global", "anniu_feifei");
            }
            else
            {
                _fui.m_Btn_feifei.m_anniu_feifei.icon = UIPackage.GetItemURL("global", "anniu_goumaijuese");
            }
            _fui.m_Btn_huodong.visible = Global.IsIOSPlatform();

            _fui.m_btnAhu.visible = PlayerGiftManager.GetInstance().IsShowGiftWithPet();

            if (_fui.m_Btn_goumaijuese.visible)
            {
                PlayerGiftInfoPO info = PlayerGiftManager.GetInstance().GetShowBuyGift();
                _fui.m_Btn_goumaijuese.m_haidaoIcon.visible = info.playerId == Constant.Player_HaiDao;
                _fui.m_Btn_goumaijuese.m_konglongIcon.visible = !_fui.m_Btn_goumaijuese.m_haidaoIcon.visible;
                // Stores the featured hero for OpenPlayerGift, which passes it as the preselected
                // id.
                _tempLeftIcon = info.playerId;
            }
        }
        else
        {
            _fui.m_btnAhu.visible = false;
            _fui.m_Btn_goumaijuese.visible = false;
            _fui.m_Btn_feifei.visible = false;
            _fui.m_Btn_huodong.visible = false;
        }
        _fui.m_Btn_motuo.visible = PlayerGiftManager.GetInstance().IsShowBuyMotor() && Global.IsIOSPlatform() && !Global.IsMotored();

        _fui.m_Btn_motuo.visible = false;
        _fui.m_Btn_huodong.visible = false;
    }

    /// <summary>
    /// Each hint is first set from the game-state check. Only when that is false, and the item is
    /// not yet at its cap, is an ad-readiness check made. Its callback may arrive later and turn
    /// the hint on if a rewarded ad is ready.
    /// </summary>
    private void RefreshBtn()
    {
        _fui.m_Btn_qianghua.m_hint.visible = Global.IsHomeUpgradeHint();
        if (!_fui.m_Btn_qianghua.m_hint.visible)
        {
            if (!Global.IsHomeUpgradeMax())
            {
                ADManager.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, (isOpen) =>
                {
                    _fui.m_Btn_qianghua.m_hint.visible = isOpen;
                });
            }
        }

        _fui.m_Btn_baoxianxiang.m_hint.visible = Global.IsTreasureChestHint();
        if (!_fui.m_Btn_baoxianxiang.m_hint.visible)
        {
            // The egg ad hint is checked only when the player owns at least one egg.
            List<Currency> list = UserDataManager.GetInstance().GetEggList();
            if (list.Count != 0)
            {
                ADManager.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, (result) =>
                {
                    _fui.m_Btn_baoxianxiang.m_hint.visible = result;
                });
            }
        }

        _fui.m_Btn_qianghua.SetHitAction();
        _fui.m_Btn_baoxianxiang.SetHitAction();

        _fui.m_hint.visible = Global.IsCurPlayerUpgrade();
        if (!_fui.m_hint.visible)
        {
            if (!Global.IsCurPlayerUpgradeMax())
            {
                ADManager.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, (isOpen) =>
                {
                    _fui.m_hint.visible = isOpen;
                });
            }
        }

        // The gift buttons stay in the hidden state set by ReStart during the tutorial.
        if (!TeachManager.IsTeach())
        {
            RefreshGiftBtn();
        }
    }

    private void NotifRefreshBtn(Notification notif)
    {
        RefreshBtn();
    }

    /// <summary>
    /// A locked home hides the hero, gift, top bar, start and upgrade controls. The chest button is
    /// also forced hidden during the tutorial step that excludes it.
    /// </summary>
    public void RefreshChnageBtn(SHome home)
    {
        _fui.m_zhu.visible = home.isLock ? false : true;
        _fui.m_libao.visible = home.isLock ? false : true;
        _fui.m_dingbu.visible = home.isLock ? false : true;
        _fui.m_Btn_kaishi.visible = home.isLock ? false : true;
        _fui.m_Btn_qianghua.visible = home.isLock ? false : true;
        if (TeachManager.IsTeach() && TeachManager.GetInstance().IsNotInTreasureBox())
        {
            _fui.m_Btn_baoxianxiang.visible = false;
        }
        else
        {
            _fui.m_Btn_baoxianxiang.visible = home.isLock ? false : true;
        }

        SetHomeZuoYouBtn();
    }

    /// <summary>
    /// Applies _selectIndex after an arrow step. It updates the buttons, saves selectHomeId, plays
    /// the tree transition for the direction, and starts the scene-switch coroutine. isLeft
    /// defaults to true, which is the ClickLeft direction.
    /// </summary>
    private void ChangeHome(bool isLeft = true)
    {

        HomeInfoPO homeInfo = _homeInfs[_selectIndex];

        SHome home = UserDataManager.GetInstance().GetHome(homeInfo.id);
        _fui.m_hint.visible = false;
        RefreshChnageBtn(home);
        UserDataManager.GetInstance().GetUser().selectHomeId = homeInfo.id;
        Constant.Select_HomeId = homeInfo.id;

        // A locked home hides both arrows. The other arrow state set inside RefreshChnageBtn is
        // replaced here.
        if (home.isLock)
        {
            _fui.m_Btn_zuoyou.m_Btn_zuo.visible = false;
            _fui.m_Btn_zuoyou.m_Btn_you.visible = false;
        }
        else
        {
            SetHomeZuoYouBtn();
        }


        if (isLeft)
        {
            _fui.t_Tree_left.Play();
        }
        else
        {
            _fui.t_Tree_Right.Play();
        }

        StartCoroutine(HomeManager.GetInstance().ChangeHomeCtrl(homeInfo.id, true, isLeft));

        Global.ChangeHomeFogAni(homeInfo.id);

    }

    /// <summary>
    /// Starts a run or, if the hero is locked, routes through purchase or video offers. The start
    /// button is made untouchable at once. Each failure path restores it, while success paths go on
    /// into GameStart.
    /// </summary>
    private void InRunGame(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            Debug.Log("开始:1");
            return;
        }
        if (FUIPopupManager.GetInstance().IsPopupJoystick())
        {
            Debug.Log("开始:2");
            return;
        }
        _fui.m_Btn_kaishi.touchable = false;
        SPlayer curPlayer = UserDataManager.GetInstance().GetPlayer(Constant.DefaultSelectHeroId);
        // Entered when the player came from the results screen with a locked trial hero. The flag
        // is cleared so that this path runs only once. The offer depends on the hero: 2012–2014
        // use the hero pack window, 2006 the pet gift, and others the small pack.
        if (curPlayer.isLock && Constant.IsTryPlayerInResultUI)
        {
            Debug.Log("开始:3");
            //界面跳转到 试用 判断界面
            Constant.IsTryPlayerInResultUI = false;
            if (curPlayer.id == 2012 || curPlayer.id == 2013 || curPlayer.id == 2014)
            {//战队
                FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                window.FailHandler = () =>
                {
                    //切换角色
                    UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                    HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                    _fui.m_Btn_kaishi.touchable = true;
                };
                window.SuccessHandler = () =>
                {
                    curPlayer.isLock = false;
                    UserDataManager.GetInstance().SavePlayerUpgrade();
                    GameStart();
                    Global.StatisticsBuyRole(curPlayer.id);
                };
                // 2012 and 2013 open the GetGifts list with that hero preselected. 2014 opens the
                // GetGift1s list with no preselection.
                if (curPlayer.id == 2012 || curPlayer.id == 2013)
                {
                    window.Initialize(PlayerGiftManager.GetInstance().GetGifts(), curPlayer.id);
                }
                else if (curPlayer.id == 2014)
                {
                    window.Initialize(PlayerGiftManager.GetInstance().GetGift1s(), -1);
                }

            }
            else if (curPlayer.id == 2006)
            {
                FUIWindow_AhuGiftVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.AhuGift) as FUIWindow_AhuGiftVO;
                window.FailHandler = () =>
                {
                    //切换角色
                    UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                    HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                    _fui.m_Btn_kaishi.touchable = true;
                };
                window.SuccessHandler = () =>
                {
                    curPlayer.isLock = false;
                    UserDataManager.GetInstance().SavePlayerUpgrade();
                    GameStart();
                    Global.StatisticsBuyRole(curPlayer.id);
                };
            }
            else
            {
                FUIWindow_XiaolibaoUIVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.XiaolibaoUI) as FUIWindow_XiaolibaoUIVO;
                window.Initialize(curPlayer.id, () =>
                    {
                        curPlayer.isLock = false;
                        UserDataManager.GetInstance().SavePlayerUpgrade();
                        GameStart();
                        Global.StatisticsBuyRole(curPlayer.id);
                    }
                , () =>
                    {
                        //切换角色
                        UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                        HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                        _fui.m_Btn_kaishi.touchable = true;
                    }, null);
            }
            return;
        }

        Debug.Log("开始:4");

        // Uses the saved selectHeroId, not Constant.DefaultSelectHeroId as the branch above does.
        SPlayer player = UserDataManager.GetInstance().GetPlayer(UserDataManager.GetInstance().GetUser().selectHeroId);
        if (player.isLock && !TeachManager.IsTeach())
        {
            long endTime = Global.getPlayerDemoTimeSecondInfo(player.id);
            // An endTime of 0 means no demo timer is running. A locked hero with a running timer
            // skips this block and starts normally.
            if (endTime == 0)
            {
                if (player.tryCount > 0)
                {
                    Debug.Log("开始:5");
                    // Spends one try use on a rewarded video. Type 1 is a completed view: tryCount
                    // is decremented, the trial state is set, and the run starts. Any other result
                    // reverts the hero and refreshes the video mark.
                    ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.tryPlayer_video, (type, desc) =>
                    {
                        Debug.Log("------------ AD:" + type + "|desc:" + desc);
                        if (type == 1)
                        {
                            player.tryCount--;
                            Global.SetPlayerTryState(player.id, 3, 3);
                            UserDataManager.GetInstance().SoleSavePlayer();
                            GameStart();
                        }
                        else
                        {
                            Global.GoOnVideoPopupBox(desc, () =>
                            {

                            });

                            //切换角色
                            UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                            HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                            _fui.m_Btn_kaishi.m_videoMark.visible = IsVideoPlayer();
                            _fui.m_Btn_kaishi.touchable = true;
                        }

                    });
                }
                else
                {
                    Debug.Log("开始:6");
                    if (player.id == 2012 || player.id == 2013 || player.id == 2014)
                    {//战队
                        FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                        window.FailHandler = () =>
                        {
                            //切换角色
                            UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                            HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                            _fui.m_Btn_kaishi.touchable = true;
                        };
                        window.SuccessHandler = () =>
                        {
                            player.isLock = false;
                            UserDataManager.GetInstance().SavePlayerUpgrade();
                            GameStart();
                            Global.StatisticsBuyRole(player.id);
                        };
                        if (player.id == 2012 || player.id == 2013)
                        {
                            window.Initialize(PlayerGiftManager.GetInstance().GetGifts(), player.id);
                        }
                        else if (player.id == 2014)
                        {
                            window.Initialize(PlayerGiftManager.GetInstance().GetGift1s(), -1);
                        }
                    }
                    else if (player.id == 2006)
                    {
                        FUIWindow_AhuGiftVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.AhuGift) as FUIWindow_AhuGiftVO;
                        window.FailHandler = () =>
                        {
                            //切换角色
                            UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                            HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                            _fui.m_Btn_kaishi.touchable = true;
                        };
                        window.SuccessHandler = () =>
                        {
                            player.isLock = false;
                            UserDataManager.GetInstance().SavePlayerUpgrade();
                            GameStart();
                            Global.StatisticsBuyRole(player.id);
                        };
                    }
                    else
                    {
                        FUIWindow_XiaolibaoUIVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.XiaolibaoUI) as FUIWindow_XiaolibaoUIVO;
                        window.Initialize(player.id, () =>
                            {
                                player.isLock = false;
                                UserDataManager.GetInstance().SavePlayerUpgrade();
                                GameStart();
                                Global.StatisticsBuyRole(player.id);
                            }
                        , () =>
                            {
                                //切换角色
                                UserDataManager.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = UserDataManager.GetInstance().GetUser().lastHeroId;

                                HomeManager.GetInstance().ChangeRole(UserDataManager.GetInstance().GetUser().selectHeroId);
                                _fui.m_Btn_kaishi.touchable = true;
                            }, null);
                    }
                }

                // In every case this return skips the normal start below; the game begins only
                // through the callbacks.
                return;
            }

        }

        Debug.Log("开始:7");

        // The chosen hero becomes the default for later screens before the run starts.
        Constant.DefaultSelectHeroId = UserDataManager.GetInstance().GetUser().selectHeroId;
        GameStart();
        Global.StatisticsUseHero(UserDataManager.GetInstance().GetUser().selectHeroId);
        // Home ids 1 and 2 each report their own statistic; other homes report nothing extra.
        if (_selectHomeId == 1)
        {
            Global.StatisticsInChina();
        }
        else if (_selectHomeId == 2)
        {
            Global.StatisticsInSea();
        }
    }

    /// <summary>
    /// Saves the home at _selectIndex, then reads DefHomeId back. The id passed to MenuToGame
    /// therefore comes from the user data manager, after the save.
    /// </summary>
    private void GameStart()
    {
        HomeInfoPO homeInfo = _homeInfs[_selectIndex];
        UserDataManager.GetInstance().GetUser().selectHomeId = homeInfo.id;
        _selectHomeId = UserDataManager.GetInstance().DefHomeId;
        Constant.Select_HomeId = _selectHomeId;
        GameManager.MenuToGame(_selectHomeId);
        // Sends the sky background id of the selected home so the sky can change for the run.
        NotificationCenter.DefaultCenter().PostNotification("change_sky_level", homeInfo.skyBackgoundId);

        SPlayer curPlayer = UserDataManager.GetInstance().GetPlayer(UserDataManager.GetInstance().GetUser().selectHeroId);
        // A hero that is still locked at this point is being played on trial, so it is counted as
        // such.
        if (curPlayer.isLock == true)
        {
            Global.trialheronum();
        }

    }

    private void OpenTask(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }
        FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.MeiRiRenWu);
    }

    /// <summary>
    /// Switches to the egg interface and tells it, through "onOpenEgg", that it was opened from the
    /// home screen.
    /// </summary>
    private void OpenBox(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }
        Global.ChangeInterface(FUIInterfaceId.EggUI);
        Global.menuclickgashapon();
        NotificationCenter.DefaultCenter().PostNotification("onOpenEgg", FUIInterfaceId.Home);
    }

    private void HomeUpgrade(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
        Global.menuclickbuild();
        NotificationCenter.DefaultCenter().PostNotification("onOpenup", FUIInterfaceId.Home);
    }

    /// <summary>
    /// The hero upgrade screen is also blocked during the tutorial, unlike most other entries.
    /// </summary>
    private void InPlayerUpgrade(FUIEventCallBack callBack)
    {
        if (TeachManager.IsTeach())
        {
            return;
        }
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        Global.ChangeInterface(FUIInterfaceId.JueSeShengJi);
    }

    private void InGameSetting(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.GameSettingUI);
    }

    private void InPayTheMall(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        Global.ChangeInterface(FUIInterfaceId.PayTheMall);
        Global.menuclickshop();
    }

    //开始的时候选中是道具
    private void OpenPropGift(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        // targetCurrencyType of -1 is set just after the popup opens.
        FUIWindow_juesekubaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
        window.targetCurrencyType = -1;

        Global.menuclickgift();
    }

    /// <summary>
    /// Hero id preselected when OpenPlayerGift opens. It stays -1 until RefreshGiftBtn records a
    /// featured hero.
    /// </summary>
    private int _tempLeftIcon = -1;
    //开始的时候选中是角色
    private void OpenPlayerGift(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }

        FUIWindow_haohualibaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
        window.Initialize(PlayerGiftManager.GetInstance().GetGifts(), _tempLeftIcon);
    }

    /// <summary>
    /// Decrements first and then clamps. At index 0 the sound still plays, but the index stays 0
    /// and nothing changes.
    /// </summary>
    public void ClickLeft(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }
        AudioManager.PlaySound(SoundId.switch_homepage);
        _selectIndex--;
        if (_selectIndex < 0)
        {
            _selectIndex = 0;
            return;
        }
        // This is a user-driven switch, so the scene is told it is not the first open.
        HomeManager.isFirstOpenScene = false;
        ChangeHome();

    }

    /// <summary>
    /// Mirrors ClickLeft. At the last index the sound plays and it returns; otherwise the
    /// right-moving transition runs.
    /// </summary>
    public void ClickRight(FUIEventCallBack callBack)
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }
        AudioManager.PlaySound(SoundId.switch_homepage);
        _selectIndex++;
        if (_selectIndex > _homeInfs.Count - 1)
        {
            _selectIndex = _homeInfs.Count - 1;
            return;
        }
        HomeManager.isFirstOpenScene = false;
        ChangeHome(false);


    }

    /// <summary>
    /// Same step as ClickRight without the sound. It marks the switch as a first open and plays the
    /// t_OUT transition, for scripted moves.
    /// </summary>
    public void CustomClickRight()
    {
        if (!HomeManager.GetInstance().isRandyHome())
        {
            return;
        }
        _selectIndex++;
        if (_selectIndex > _homeInfs.Count - 1)
        {
            _selectIndex = _homeInfs.Count - 1;
            return;
        }
        HomeManager.isFirstOpenScene = true;
        ChangeHome(false);
        _fui.t_OUT.Play();


    }


    /// <summary>
    /// Runs the unlock sequence as nested completion callbacks: t_Lock_Hide, then a button refresh
    /// and t_LOCK_IN, then the entry transition after a 2 s delay (its variant depends on the
    /// screen shape) alongside t_LOCK_OUT after 1.5 s. Only when t_LOCK_OUT ends is the bonus hero
    /// for the home granted.
    /// </summary>
    public void CustomHomeUIUnLockIn(SHome shome)
    {


        _fui.t_Lock_Hide.Play(() =>
        {
            RefreshChnageBtn(shome);
            _fui.t_LOCK_IN.Play(() =>
                {
                    if (Global.isQuanMian() || Global.isLiuHai())
                    {
                        _fui.t_XIN.Play(0, 2f, null);
                    }
                    else
                    {
                        _fui.t_IN.Play(0, 2f, null);
                    }

                    _fui.t_LOCK_OUT.Play(0, 1.5f, () =>
                        {
                            // Homes 2, 3 and 4 grant heroes 2002, 2003 and 2015. Other homes grant
                            // no hero.
                            if (shome.id == 2)
                            {
                                int playerID = 2002;
                                PopupUnLockRole(playerID);
                            }
                            else if (shome.id == 3)
                            {
                                int playerID = 2003;
                                PopupUnLockRole(playerID);
                            }
                            else if (shome.id == 4)
                            {
                                int playerID = 2015;
                                PopupUnLockRole(playerID);
                            }

                        });

                });
        });

    }

    /// <summary>
    /// Acts only on a locked hero: it unlocks and saves, rebuilds the gift data so packs for that
    /// hero are dropped, then shows the unlock effect. Calling it again for the same hero does
    /// nothing.
    /// </summary>
    void PopupUnLockRole(int playerId)
    {
        SPlayer user = UserDataManager.GetInstance().GetPlayer(playerId);
        if (user.isLock)
        {
            user.isLock = false;
            UserDataManager.GetInstance().SavePlayerUpgrade();
            PlayerGiftManager.GetInstance().RefresGiftDatas();
            FUIWindow_UIUnLockRoleEffectVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.UIUnLockRoleEffect) as FUIWindow_UIUnLockRoleEffectVO;
            window.Initialize(playerId, null, null);
        }
    }

    /// <summary>
    /// Seconds since the last touch while the ripple is hidden. immShowRipple sets it to 10, above
    /// the 5 s threshold, so the ripple appears on the next update.
    /// </summary>
    private float _rippleTime = 0.0f;
    /// <summary>
    /// Idle time, in seconds, before the ripple hint reappears.
    /// </summary>
    private float RIPPLE_Hide_Time = 5f;
    private void immShowRipple(Notification no)
    {
        _rippleTime = 10f;
    }


    /// <summary>
    /// Outside the tutorial, while no popup is open, any touch or left click hides the ripple and
    /// resets the timer. Idle time over 5 s shows it. With a popup open the ripple is kept hidden.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (!TeachManager.IsTeach())
        {
            if (!FUIPopupManager.GetInstance().IsPopupJoystick())
            {
                if (_fui.m_com_ripple.visible)
                {
                    if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
                    {
                        _rippleTime = 0;
                        _fui.m_com_ripple.visible = false;
                    }
                }
                else
                {
                    _rippleTime += Time.deltaTime;
                    if (_rippleTime > RIPPLE_Hide_Time)
                    {
                        _fui.m_com_ripple.visible = true;
                    }
                }
            }
            else
            {
                _fui.m_com_ripple.visible = false;
            }
        }


        Transform target = PlayerManager.GetInstance().GetPlayerBipHead();
        if (target != null && _fui.m_hint.visible)
        {
            // Unity screen coordinates start at the bottom-left and FairyGUI's at the top-left, so
            // y is flipped before GlobalToLocal. The hint is then offset 50 right and 220 up from
            // the head.
            Vector3 pos = Camera.main.WorldToScreenPoint(target.position);
            pos.y = Screen.height - pos.y;
            Vector2 v = GRoot.inst.GlobalToLocal(pos) + new Vector2(50, -220);
            _fui.m_hint.xy = v;
        }
        else
        {
            // With no head to follow, or no hint to show, the hint is parked far off screen
            // instead of hidden.
            _fui.m_hint.xy = new Vector2(-1000, -1000);
        }
        if (_fui.m_zhu.visible && target != null)
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(target.position);

            pos.y = Screen.height - pos.y;
            // Centres the hero button on the head by subtracting half its width and height.
            Vector2 v = GRoot.inst.GlobalToLocal(pos) - new Vector2(_fui.m_zhu.width / 2, _fui.m_zhu.height / 2);
            _fui.m_zhu.xy = v;
        }

        // Arrow keys run the same handlers as the on-screen arrows, with the same bounds checks.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ClickLeft(null);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ClickRight(null);
        }


    }

    /// <summary>
    /// Back-button handling. A channel with its own exit screen gets the request. Otherwise a quit
    /// confirmation appears only when no popup is open, and a result of type 1 quits.
    /// </summary>
    protected override void PressBLogic()
    {
        if (BXChannelManager.Config.sdkExit)
        {
            //调用渠道退出界面
            BXSDKManager.NotifyChannelSdk("sdkExit", string.Empty);
            return;
        }
        else
        {
            if (!FUIPopupManager.GetInstance().IsPopupJoystick())
            {
                BXSDK.AlertDialog((type, desc) =>
                {
                    if (type == 1)
                    {
                        Application.Quit();
                    }
                }, "现在要离开我吗？", "是", "否", string.Empty, false);
            }
        }
    }

    private void AndroidExit(Notification notif)
    {
        Application.Quit();
    }

    /// <summary>
    /// Moves the banner-related transition keys up by the banner height. With the default height of
    /// 100, a full-screen or notched device gets 237 and 200; other devices get 150 and 117.
    /// </summary>
    protected override void ResetTransitionValue(Transition t)
    {
        base.ResetTransitionValue(t);
        if (!TeldanexAdManagr.IsUseBanner())
        {
            return;
        }
        int banner_height = 100; //在没有导入bx运营框架的情况下，横幅高度为100
        if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            banner_height = BXGameConfigManager.GetPluginParamInt("bxTeldanexAd", "banner_height");
        }
        if (Global.isQuanMian() || Global.isLiuHai())
        {
            t.SetValue("banner_insert_1", 0, 137 + banner_height);
            t.SetValue("banner_insert_2", 0, 100 + banner_height);
        }
        else
        {
            t.SetValue("banner_insert_1", 0, 50 + banner_height);
            t.SetValue("banner_insert_2", 0, 17 + banner_height);
        }

    }

    #region 静态方法
    /// <summary>
    /// Static, so it stays false for the rest of the process after the first ReStart.
    /// </summary>
    public static bool isFirstInHome = true;

    /// <summary>
    /// Order matters: the package must be loaded before UI_HomeUI can be created, and SetWindow
    /// must assign _fui before InitOnAwake uses it.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game"); //UI-HomeUI
        UI_HomeUI fui = UI_HomeUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_HomeUIVO fobj = fui.displayObject.gameObject.AddComponent<FUIWindow_HomeUIVO>();
        fobj.SetWindow(fui);
        return fobj;
    }

    /// <summary>
    /// Keeps the typed reference to the window; every _fui access in this class relies on it.
    /// </summary>
    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HomeUI)window;
    }


    #endregion
}
