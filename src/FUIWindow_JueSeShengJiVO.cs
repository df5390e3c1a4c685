/*
 * Drives a FairyGUI character screen: a looping, virtual carousel of player models, a four-entry
 * upgrade panel for the centred player, and buy, select and timed-trial buttons whose visibility
 * follows that player's lock state. The field lastSelectIndex holds the data index of the centred
 * player. Scrolling updates it in OnScorellEnd, then InletRole/ChangeRole load that player's info
 * into playerInf and rebuild the entries, and then DoScrollEnd reads playerInf to set buttons,
 * sounds and the 3D animation. ReStart re-centres on the selected hero each time the window
 * returns, or on the static indexCache when that was set before a popup opened. On mobile,
 * OnUpdate polls the trial countdown every frame and switches the hero back to id 2001 once the
 * selected hero's trial has run out.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using game;



public class FUIWindow_JueSeShengJiVO : FUIWindowBase
{
    private PlayerInfoPO playerInf;
    /// <summary>
    /// Horizontal distance MoveLeft and MoveRight add to or subtract from the scroll position for
    /// one step of the carousel.
    /// </summary>
    private const float child_width = 200;

    /// <summary>
    /// Each handle is kept so StopAllSound can release it before another voice line starts. The
    /// prepared sounds start in DoScrollEnd and the selected sounds start in ClickSelectPlayer,
    /// chosen by playerInf.type 1, 2 or 3.
    /// </summary>
    private SoundNode pigmanPrepared;
    private SoundNode fifiPrepared;
    private SoundNode dullmanPrepared;
    private SoundNode pigmanSelected;
    private SoundNode fifiSelected;
    private SoundNode dullmanSelected;
    

    /// <summary>
    /// Set true by DoSpecialEffect while the list scrolls and reset to false at the end of
    /// DoScrollEnd. CallUpgrade ignores upgrade taps while it is true, so a tap cannot upgrade the
    /// entries of a player who is being scrolled away.
    /// </summary>
    private bool isScoreMove = false;

    /// <summary>
    /// Static, so it outlives this window instance. ClickBuyPlayer and CallUpgrade store
    /// lastSelectIndex here before opening a popup, the parameterless MoveChange restores it on
    /// ReStart, and BackInterface resets it to -1, which means there is no pending index.
    /// </summary>
    private static int indexCache = -1;
    /// <summary>
    /// These four fields are overwritten by every TimeFormat call and are only scratch values for
    /// that method.
    /// </summary>
    private int hour = 0;
    private int minute1 = 0;
    private int second = 0;
    private int millisecond = 0;

    public FUIWindow_JueSeShengJiVO()
    {
    }

    /// <summary>
    /// Wires the screen once. It subscribes to currency refreshes, binds each button to its
    /// handler, sets up the three currency bars, hides the buy-button extras and the trial buttons,
    /// and finally builds the player carousel.
    /// </summary>
    public override void InitOnAwake()
    {

        // The "ui_refresh_currency" notification triggers NotifUpdateCurrent, which re-reads all
        // three top-bar currency widgets.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_Btn_guanbi, new CustomEventDelegate(BackInterface));
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_BJ_daojushuru1.m_Btn_goumai, new CustomEventDelegate(PopPayUI));
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_changeRole.m_Btn_zuo, new CustomEventDelegate(ClickChangeRoleLeft));
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_changeRole.m_Btn_you, new CustomEventDelegate(ClickChangeRoleRight));
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_Select, new CustomEventDelegate(ClickSelectPlayer));
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_BuyPlayer, new CustomEventDelegate(ClickBuyPlayer));


        // The try button uses the ad path on iOS and the rewarded-video path on Android. On any
        // other platform neither trial button gets a handler, and OnUpdate also returns early
        // there.
        if (Global.IsIOSPlatform())
        {
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_btnTry, new CustomEventDelegate(TryPlayerByAd));
            // While a trial is running, the trying button selects the trial hero through the same
            // handler as the normal select button.
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_btnTrying, new CustomEventDelegate(ClickSelectPlayer));
        }

        if (Global.IsAndroidPlatform())
        {
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_btnTry, new CustomEventDelegate(TryPlayerByVideo));
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_btnTrying, new CustomEventDelegate(ClickSelectPlayer));
        }

        // Binds each top-bar widget to one currency; only the Firecracker bar passes the extra
        // true argument.
        _fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold);
        _fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, true);
        _fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond);


        // Hides these two parts of the buy button's inner component once at start-up; none of the
        // refresh paths below touches them again.
        _fui.m_Btn_BuyPlayer.m_Btn_HS.m_green.visible = false;
        _fui.m_Btn_BuyPlayer.m_Btn_HS.m_Com.visible = false;

        // All three trial buttons start hidden. SetPlayerTryState and OnUpdate later make at most
        // one of them visible for a locked player.
        _fui.m_btnTry.visible = false;
        _fui.m_btnTrying.visible = false;
        _fui.m_btnTried.visible = false;

        // Runs last, so the list is configured only after the button handlers and the currency
        // bars are in place.
        CreateUIPlayer();
    }




    /// <summary>
    /// iOS trial handler. It refills the daily try allowance if its deadline has passed, and with
    /// tries left it shows an ad. After a completed ad it selects the player, marks the trial,
    /// spends one try and saves. With no tries left it only shows a text popup.
    /// </summary>
    public void TryPlayerByAd(FUIEventCallBack callBack)
    {
        int playerId = SelectIndexToPlayerId(lastSelectIndex);
        // Must run before tryCount is read below; otherwise an allowance whose 24-hour window has
        // already expired would still show zero tries.
        CheckResetTryCount(playerId);
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (sPlayer.tryCount > 0)
        {
            // The callback gets type 1 when the ad completed and type 0 with a description on
            // failure. No other type changes any state.
            SingletonManagerBase<ADManager>.GetInstance().ShowNoCdrAd(ADManager.ADID.tryPlayer_video, delegate (int type, string desc)
            {
                if (type == 1)
                {
                    // Selecting first stores this player as the user's selectHeroId, which
                    // SetPlayerTryState reads on the next line to choose between the tried and
                    // trying buttons.
                    ClickSelectPlayer(null);

                    SetPlayerTryState(playerId);
                    // Records the trial for this player through Global. The Android path passes 3,
                    // 3 instead of 10, 20.
                    Global.SetPlayerTryState(playerId, 10, 20);
                    // Decrements the SPlayer captured before the ad, then SoleSavePlayer persists
                    // the new count.
                    sPlayer.tryCount--;
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();

                    Global.trialherosumovie();
                }
                else if (type == 0)
                {
                    Global.TextPopupBox(desc);

                    Global.trialherodemovie();
                }
            });


        }
        else
        {
            // Reached when tryCount is already 0 or lower after the reset check.
            Global.TextPopupBox("每个角色每天最多试玩九次");
        }
    }

    /// <summary>
    /// tryStemp is a Unix-millisecond deadline. Once it is in the past, the allowance is refilled
    /// to 9 tries and the deadline moves 24 hours ahead, 1000*3600*24 = 86,400,000 ms. For example,
    /// a deadline one millisecond ago triggers the refill, while one a minute ahead leaves tryCount
    /// unchanged. The refill is saved immediately.
    /// </summary>
    private void CheckResetTryCount(int playerId)
    {
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (sPlayer.tryStemp - BXDateUtil.CurrentUnixMs() < 0)
        {
            sPlayer.tryCount = 9;
            sPlayer.tryStemp = BXDateUtil.CurrentUnixMs() + 1000 * 3600 * 24;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
        }

    }


    /// <summary>
    /// Sets the three mutually exclusive trial buttons for a locked player and does nothing for an
    /// unlocked one. With no trial time left only Try is shown, enabled and ungrayed when
    /// Global.CanTryPlayer allows it. With time left, the player who is also the current hero gets
    /// the tried button and any other player gets the trying button.
    /// </summary>
    public void SetPlayerTryState(int pid)
    {

        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(pid);

        int curHeroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        if (sPlayer.isLock)
        {
            long remendTime = Global.getPlayerDemoTimeSecondInfo(pid);
            if (remendTime == 0)
            {

                _fui.m_btnTried.visible = false;

                _fui.m_btnTrying.visible = false;
                _fui.m_btnTry.visible = true;
                _fui.m_btnTry.touchable = Global.CanTryPlayer(sPlayer.id);
                // Keeps grayed the exact inverse of touchable, so a disabled try button always
                // looks disabled.
                _fui.m_btnTry.grayed = !_fui.m_btnTry.touchable;
            }
            else
            {

                if (pid == curHeroId)
                {

                    _fui.m_btnTried.visible = true;
                    _fui.m_btnTrying.visible = false;
                    _fui.m_btnTry.visible = false;
                }
                else
                {

                    _fui.m_btnTried.visible = false;
                    _fui.m_btnTrying.visible = true;
                    _fui.m_btnTry.visible = false;
                }


            }
            // Logs how far the trial and reset times are from now for the locked player; it
            // changes no state.
            Debug.Log("试玩:id=" + sPlayer.id + " tryCount" + sPlayer.tryCount + "tryTime= " + (sPlayer.tryTime - BXDateUtil.CurrentUnixMs()) + " tryStemp= " + (sPlayer.tryStemp - BXDateUtil.CurrentToday()));
        }
    }


    /// <summary>
    /// Turns a duration in seconds into "HH:MM:SS" by integer division. For 3725.4, hour =
    /// 3725/3600 = 1, minutes = (3725-3600)/60 = 2, seconds = 3725-3600-120 = 5, giving "01:02:05".
    /// D2 sets only a minimum width, so 360000 seconds prints "100:00:00". The millisecond part
    /// (400 here) is stored but not part of the returned text.
    /// </summary>
    public string TimeFormat(float timeSpend)
    {
        hour = (int)timeSpend / 3600;
        minute1 = ((int)timeSpend - hour * 3600) / 60;
        second = (int)timeSpend - hour * 3600 - minute1 * 60;
        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute1, second);
    }


    /// <summary>
    /// Per-frame refresh of the trial countdown and trial expiry for the centred player, run only
    /// on iOS and Android. Unlocked players are left alone.
    /// </summary>
    override protected void OnUpdate()
    {
        base.OnUpdate();

        if (!(Global.IsIOSPlatform() || Global.IsAndroidPlatform()))
        {
            return;
        }
        int index = lastSelectIndex;
        int playerId = SelectIndexToPlayerId(index);
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (sPlayer.isLock)
        {
            if (Global.IsAndroidPlatform())
            {
                // On Android these three ids keep the lock view set by DoScrollEnd; they are the
                // same ids whose buy button shows lock text in CheckUnlockButtonState.
                if (sPlayer.id == 2002 || sPlayer.id == 2003 || sPlayer.id == 2015)
                {
                    return;
                }
            }



            // The remaining time is divided by 1000f before TimeFormat, so it is handled here as
            // milliseconds. A value of 0 or below counts as an expired trial.
            long remendTime = Global.getPlayerDemoTimeSecondInfo(playerId);
            int curHeroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
            if (remendTime > 0)
            {
                if (curHeroId == playerId)
                {
                    _fui.m_btnTry.visible = false;
                    _fui.m_btnTried.visible = true;
                    _fui.m_btnTrying.visible = false;
                    // Refreshed every frame, so the label counts down live. For example, 5,400,000
                    // becomes 5400 seconds and shows "01:30:00".
                    _fui.m_btnTried.m_cooldown.text = TimeFormat(remendTime / 1000f);
                }
                else
                {
                    _fui.m_btnTry.visible = false;
                    _fui.m_btnTried.visible = false;
                    _fui.m_btnTrying.visible = true;
                    _fui.m_btnTrying.m_remainTime.text = TimeFormat(remendTime / 1000f);
                }

            }
            else
            {

                // The trial ran out while the still-locked trial hero is the selected one.
                // Selection falls back to hero id 2001 in Constant, in the user record and in the
                // home scene, and is then saved. Without this the user would keep a locked hero
                // after the trial.
                if (curHeroId == playerId)
                {
                    Constant.Select_HeroId = 2001;
                    SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = Constant.Select_HeroId;
                    SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.Select_HeroId);
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
                }


                if (Global.IsIOSPlatform())
                {

                    _fui.m_btnTry.visible = true;
                    _fui.m_btnTried.visible = false;
                    _fui.m_btnTrying.visible = false;

                    // Same gating as SetPlayerTryState: the try button is only pressable when
                    // Global.CanTryPlayer allows it, and grayed otherwise.
                    _fui.m_btnTry.touchable = Global.CanTryPlayer(sPlayer.id);
                    _fui.m_btnTry.grayed = !_fui.m_btnTry.touchable;
                }

                if (Global.IsAndroidPlatform())
                {
                    // Refills the daily allowance first if its window passed, so the group chosen
                    // below reflects today's count. With tries left the unhave group, which holds
                    // the trial controls, is shown; otherwise the have group is shown.
                    CheckResetTryCount(playerId);
                    if (sPlayer.tryCount > 0)
                    {
                        _fui.m_heroHaveGroup.visible = false;
                        _fui.m_heroUnhaveGroup.visible = true;
                    }
                    else
                    {
                        _fui.m_heroHaveGroup.visible = true;
                        _fui.m_heroUnhaveGroup.visible = false;
                    }
                }

            }
        }

    }

    /// <summary>
    /// For a locked player, decides whether the buy button shows a price or a lock message. Ids
    /// 2002, 2003 and 2015 get the lock text and hide the money and currency labels; every other
    /// locked id does the reverse. Unlocked players leave the labels unchanged.
    /// </summary>
    void CheckUnlockButtonState(int playerId)
    {

        SPlayer sPlayer =
                    SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (sPlayer.isLock)
        {
            bool hasmoneyType = true;
            if (playerId == 2002 || playerId == 2003 || playerId == 2015)
            {
                hasmoneyType = false;
            }

            _fui.m_Btn_BuyPlayer.m_Btn_HS.m_lockText.visible = !hasmoneyType;
            _fui.m_Btn_BuyPlayer.m_Btn_HS.m_money.visible = hasmoneyType;
            _fui.m_Btn_BuyPlayer.m_Btn_HS.m_yuan.visible = hasmoneyType;
        }

    }

    /// <summary>
    /// Builds the carousel as a virtual, looping FairyGUI list. The renderer and the virtual mode
    /// are set before numItems, because assigning numItems is what creates and renders the items.
    /// Scroll events drive DoSpecialEffect, and scroll-end events drive OnScorellEnd.
    /// </summary>
    public void CreateUIPlayer()
    {
        _fui.m_List_players.scrollPane.onScrollEnd.Add(OnScorellEnd);


        List<PlayerInfoPO> infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        _fui.m_List_players.itemRenderer = RenderListItem;
        _fui.m_List_players.SetVirtualAndLoop();


        _fui.m_List_players.scrollPane.onScroll.Add(DoSpecialEffect);

        _fui.m_List_players.numItems = infs.Count;
    }

    /// <summary>
    /// The centred item is taken to be the one after the first visible item, which matches the
    /// ScrollToView(index - 1) calls elsewhere. The modulo wraps the loop: with 8 items and first
    /// visible index 7, (7+1) % 8 = 0. It then loads that role and refreshes the buttons with
    /// animation.
    /// </summary>
    private void OnScorellEnd()
    {
        int mRoleIndex = (_fui.m_List_players.GetFirstChildInView() + 1) % _fui.m_List_players.numItems;
        lastSelectIndex = mRoleIndex;
        InletRole();
        DoScrollEnd();
    }

    /// <summary>
    /// Picks an image name from the gift state. When showGiftCount is 0 the per-player gift check
    /// comes first, otherwise the IsShowBuyGift1 check does. For the per-player gift, player 2012
    /// maps to Img_juesej_3 and any other player to Img_juesej_2. If neither check holds, it falls
    /// back to Img_juesej_3.
    /// </summary>
    private string GetHeroImg()
    {
        int count = 0;
        count = FUIWindow_HomeUIVO.showGiftCount;
        if (count == 0)
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> giftAll = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                int playerId = -1;
                int index = FUIWindow_HomeUIVO.showGiftIndex;
                // Falls back to the first gift when the stored index is past the end. For example,
                // showGiftIndex 5 with 3 gifts reads giftAll[0]. An empty list would still fail on
                // the index.
                index = index >= giftAll.Count ? 0 : index;
                playerId = giftAll[index].playerId;
                if (playerId == 2012)
                {
                    return "Img_juesej_3";
                }
                else
                {
                    return "Img_juesej_2";
                }

            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                return "Img_juesej_1";
            }
        }
        else
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                return "Img_juesej_1";
            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> giftAll = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                int playerId = -1;
                int index = FUIWindow_HomeUIVO.showGiftIndex;
                index = index >= giftAll.Count ? 0 : index;
                playerId = giftAll[index].playerId;
                if (playerId == 2012)
                {
                    return "Img_juesej_3";
                }
                else
                {
                    return "Img_juesej_2";
                }
            }
        }
        return "Img_juesej_3";

    }


    /// <summary>
    /// Refreshes everything for the centred player after a scroll or a selection change. It sets
    /// the real buttons by lock state and the trial widgets by platform, and clears isScoreMove.
    /// With isAni false it stops there. Otherwise it also sets the background effect, plays the
    /// prepared sound and starts the 3D model animation. It reads playerInf, so ChangeRole must
    /// have run for the same player first.
    /// </summary>
    void DoScrollEnd(bool isAni = true)
    {
        _fui.m_BtnAnima.visible = false;

        int index = lastSelectIndex;
        int playerId = SelectIndexToPlayerId(index);


        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);

        _fui.m_Btn_HaveSelelct.text = "已出场";
        // Only these four ids change the try-button icon; for any other id it keeps whatever icon
        // it had before.
        switch (sPlayer.id)
        {
            case 2006:
                _fui.m_btnTry.m_icon.icon = UIPackage.GetItemURL("game", "Img_juesej_4");
                break;
            case 2012:
                _fui.m_btnTry.m_icon.icon = UIPackage.GetItemURL("game", "Img_juesej_3");
                break;
            case 2013:
                _fui.m_btnTry.m_icon.icon = UIPackage.GetItemURL("game", "Img_juesej_2");
                break;
            case 2014:
                _fui.m_btnTry.m_icon.icon = UIPackage.GetItemURL("game", "Img_juesej_1");
                break;
        }



        if (sPlayer.isLock)
        {
            _fui.m_Btn_BuyPlayer.visible = true;

            CheckUnlockButtonState(playerId);
            PlayerInfoPO playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);

            PlayerGiftInfoPO giftInfoItem = GetGiftItemBuyPayid(playerId);
            // Trace: a locked player with a gift shows its payment price, except ids 2003 and
            // 2015. Those two, and 2002 when it has no gift, show the lock text. Any other player
            // without a gift shows its consume cost. So 2002 with a gift still shows money.
            if (giftInfoItem != null && sPlayer.id != 2003 && sPlayer.id != 2015)
            {
                PayInfoPO payInfoPo = getPay(giftInfoItem.payId);
                _fui.m_Btn_BuyPlayer.ShowMoney(payInfoPo);
            }
            else if (sPlayer.id == 2002 || sPlayer.id == 2003 || sPlayer.id == 2015)
            {
                _fui.m_Btn_BuyPlayer.SetLockTest();
            }
            else
            {
                _fui.m_Btn_BuyPlayer.ShowConsume(playerInfo.buyConsumeId);
            }


            // The buy button was just made visible, so both of these become hidden at this point.
            _fui.m_Btn_HaveSelelct.visible = !_fui.m_Btn_BuyPlayer.visible;
            _fui.m_Btn_Select.visible = !_fui.m_Btn_BuyPlayer.visible;

            // enable == 2 overrides the lock display: no buy or select, only the have-selected
            // button, whose text is set to a not-open message.
            if (playerInfo.enable == 2)
            {
                _fui.m_Btn_BuyPlayer.visible = false;
                _fui.m_BtnAnima.visible = false;
                _fui.m_Btn_Select.visible = false;
                _fui.m_Btn_HaveSelelct.visible = true;
                _fui.m_Btn_HaveSelelct.text = "未开启";
            }

            // iOS plays the unowned transition and sets the trial buttons. On Android the three
            // special ids get the have group with no trial controls, and all other locked players
            // get the unhave group plus trial state.
            if (Global.IsIOSPlatform())
            {
                _fui.t_unhave.Play();
                SetPlayerTryState(playerId);
            }

            if (Global.IsAndroidPlatform())
            {
                if (sPlayer.id == 2002 || sPlayer.id == 2003 || sPlayer.id == 2015)
                {
                    _fui.m_heroUnhaveGroup.visible = false;
                    _fui.m_heroHaveGroup.visible = true;
                }
                else
                {
                    _fui.m_heroUnhaveGroup.visible = true;
                    _fui.m_heroHaveGroup.visible = false;
                    SetPlayerTryState(playerId);
                }

            }
        }
        else
        {
            int curhechanged = Constant.Select_HeroId;
            _fui.m_Btn_BuyPlayer.visible = false;

            // Shows the have-selected button only when this index is the selected hero's index.
            // GetSelectIndex returns 0 for an unknown id, so then only index 0 would match.
            int selectIndex = GetSelectIndex(curhechanged);
            _fui.m_Btn_HaveSelelct.visible = selectIndex == index;
            _fui.m_Btn_Select.visible = !_fui.m_Btn_HaveSelelct.visible;

            if (Global.IsIOSPlatform())
            {
                _fui.t_have.Play();
            }

            if (Global.IsAndroidPlatform())
            {
                _fui.m_heroUnhaveGroup.visible = false;
                _fui.m_heroHaveGroup.visible = true;
            }
        }

        // Cleared before the early return, so upgrades are accepted again even on the non-animated
        // refresh.
        isScoreMove = false;

        if (!isAni)
        {
            return;
        }

        PlayerInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);

        // The background effect shows only for a player whose specialEffect is 1 and who is still
        // locked; in every other case it is hidden.
        if (inf.specialEffect == 1)
        {
            if (sPlayer.isLock)
            {
                _fui.m_erbeijingbi.visible = true;
            }
            else
            {
                _fui.m_erbeijingbi.visible = false;
            }
        }
        else
        {
            _fui.m_erbeijingbi.visible = false;
        }




        // Stops any earlier voice line before starting the prepared sound for this player's type.
        // Types other than 1, 2 and 3 play nothing.
        StopAllSound();
        if (playerInf.type == 1)
        {
            pigmanPrepared = AudioManager.PlaySound(SoundId.pigman_prepared);
        }
        else if (playerInf.type == 2)
        {
            fifiPrepared = AudioManager.PlaySound(SoundId.fifi_prepared);
        }
        else if (playerInf.type == 3)
        {
            dullmanPrepared = AudioManager.PlaySound(SoundId.dullman_prepared);
        }



        // Ids 2006, 2012, 2013 and 2014 play a gift-show action, and 2006 also plays its pet
        // animation. Every other player fires the ui_select trigger. If the model is not currently
        // rendered, nothing plays.
        animPlayer3D = GetSelectPlayer();
        if (animPlayer3D != null)
        {
            if (playerId == 2006)
            {
                animPlayer3D.Controller.SetAniActionName("hero_giftshow03", false);
                animPlayer3D.Controller.PlayPetAnimation();
            }
            else if (playerId == 2012)
            {
                animPlayer3D.Controller.SetAniActionName("hero_giftshow02", false);

            }
            else if (playerId == 2013)
            {
                animPlayer3D.Controller.SetAniActionName("hero_giftshow01", false);
            }
            else if (playerId == 2014)
            {
                animPlayer3D.Controller.SetAniActionName("hero_giftshow01", false);
            }
            else
            {
                animPlayer3D.Controller.SetTrigger("ui_select");
            }

        }

    }

    /// <summary>
    /// Scales each rendered child by its distance from the viewport centre, in content coordinates.
    /// With width 200, a child centred exactly there gets 1.34, one 50 away gets 1 + (1 - 50/200) *
    /// 0.34 = 1.255, and one more than 200 away is reset to scale 1 and y 0. It also marks the list
    /// as moving, which blocks upgrades.
    /// </summary>
    private void DoSpecialEffect()
    {
        isScoreMove = true;
        float cx = _fui.m_List_players.scrollPane.posX + _fui.m_List_players.viewWidth / 2;
        int i = 0;
        int n = _fui.m_List_players.numChildren;
        for (i = 0; i < n; i++)
        {
            GObject child = _fui.m_List_players.GetChildAt(i);
            float dist = Mathf.Abs(cx - child.x - child.width / 2);
            if (dist > child.width)
            {
                child.SetScale(1, 1);
                child.y = 0;
            }
            else
            {
                float ss = 1 + (1 - dist / child.width) * 0.34f;
                child.SetScale(ss, ss);
            }
        }
    }

    /// <summary>
    /// Chooses the button transition played while moving one step in direction direct, from the
    /// state of the current player (owned and selected, owned, or locked) and of the target player.
    /// The Lock variants are used when the target is id 2002, 2003 or 2015, the Buy variants
    /// otherwise. When no branch matches, for example locked to locked, no transition plays and the
    /// buttons are left as they are.
    /// </summary>
    private void CheckButtonAnim(int direct)
    {

        int index = lastSelectIndex;
        int playerId = SelectIndexToPlayerId(index);
        SPlayer sCurRole = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);

        // lastSelectIndex still refers to the player being left, because it is only updated in
        // OnScorellEnd after the scroll ends.
        int nextIndex = CalculateNextRoleIndex(direct);
        int nextId = SelectIndexToPlayerId(nextIndex);
        SPlayer sTargetRole = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(nextId);

        bool fromLeftLockToXXX = (sTargetRole.id == 2002 || sTargetRole.id == 2003 || sTargetRole.id == 2015);


        if (!sCurRole.isLock && sCurRole.id == Constant.Select_HeroId && !sTargetRole.isLock)
        {
            HideThreeButton();
            _fui.m_BtnAnima.t_OwnToSelect.Play();
        }
        else if (!sCurRole.isLock && sCurRole.id == Constant.Select_HeroId && sTargetRole.isLock)
        {
            // Moving to a locked player: the buttons are hidden and the animated button's price
            // text is filled before the transition plays.
            SetupBtnBuyNum(sTargetRole.id);
            if (fromLeftLockToXXX)
            {
                _fui.m_BtnAnima.t_OwnToLock.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_OwnToBuy.Play();
            }

        }
        else if (sCurRole.isLock && sTargetRole.id == Constant.Select_HeroId)//From buy to have select
        {
            HideThreeButton();
            if (fromLeftLockToXXX)
            {
                _fui.m_BtnAnima.t_LockToOwn.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_BuyToOwn.Play();
            }
        }
        else if (sCurRole.isLock && sTargetRole.id != Constant.Select_HeroId && !sTargetRole.isLock)
        {
            HideThreeButton();
            if (fromLeftLockToXXX)
            {
                _fui.m_BtnAnima.t_LockToSelect.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_BuyToSelect.Play();
            }
        }
        else if (!sCurRole.isLock && sCurRole.id != Constant.Select_HeroId && sTargetRole.isLock)
        {
            SetupBtnBuyNum(sTargetRole.id);
            if (fromLeftLockToXXX)
            {
                _fui.m_BtnAnima.t_SelectToLock.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_SelectToBuy.Play();
            }
        }
        else if (!sCurRole.isLock && sCurRole.id != Constant.Select_HeroId && sTargetRole.id == Constant.Select_HeroId)
        {//From selece to have

            HideThreeButton();

            _fui.m_BtnAnima.t_SelectToOwn.Play();
        }
    }

    /// <summary>
    /// Returns the neighbouring data index with wrap-around. With 6 players, index 0 and moveDir -1
    /// gives 5, and index 5 and moveDir 1 gives 0. Any moveDir other than -1 or 1 returns 0.
    /// </summary>
    private int CalculateNextRoleIndex(int moveDir)
    {
        int roleIndex = 0;
        if (moveDir == -1)
        {
            roleIndex = lastSelectIndex - 1;
            if (roleIndex < 0)
            {
                roleIndex = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf.Count - 1;
            }
        }
        else if (moveDir == 1)
        {
            roleIndex = lastSelectIndex + 1;
            if (roleIndex > (SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf.Count - 1))
            {
                roleIndex = 0;
            }
        }
        return roleIndex;
    }

    private void HideThreeButton()
    {
        _fui.m_BtnAnima.visible = true;
        _fui.m_Btn_BuyPlayer.visible = false;
        _fui.m_Btn_HaveSelelct.visible = false;
        _fui.m_Btn_Select.visible = false;
    }

    /// <summary>
    /// Fills the animated button's price with the text before the first '.' of the pay description.
    /// For example, if the description were "6.00" the label would read "6". Without a gift or pay
    /// record it only hides the buttons.
    /// </summary>
    private void SetupBtnBuyNum(int playerId)
    {
        HideThreeButton();

        PlayerGiftInfoPO giftInfo = GetGiftItemBuyPayid(playerId);
        if (giftInfo == null)
        {
            return;
        }

        PayInfoPO payInfoPo = getPay(giftInfo.payId);
        if (payInfoPo == null)
        {
            return;
        }

        _fui.m_BtnAnima.m_money.text = Global.GetPayInfoDesc(payInfoPo).Split(new char[] { '.' })[0];
    }

    /// <summary>
    /// Linear search of the PayInfoPO table for the first entry whose payId equals payid; returns
    /// null when none matches.
    /// </summary>
    PayInfoPO getPay(string payid)
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PayInfoPO>() as Dictionary<int, PayInfoPO>;
        foreach (var kv in dic)
        {
            if (kv.Value.payId.Equals(payid))
                return kv.Value;
        }

        return null;
    }
    /// <summary>
    /// Returns null outside the pay version, so every caller then falls back to consume or lock
    /// handling. Otherwise it joins the four gift lists in this order and returns the first gift
    /// for the player id, so an earlier list wins if an id appears in more than one.
    /// </summary>
    private PlayerGiftInfoPO GetGiftItemBuyPayid(int id)
    {
        if (!Global.IsPayVersion())
            return null;
        List<PlayerGiftInfoPO> gifetList = new List<PlayerGiftInfoPO>();
        gifetList.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts());
        gifetList.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s());
        gifetList.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift2s());
        gifetList.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftWithPet());
        foreach (PlayerGiftInfoPO gift in gifetList)
        {
            if (gift.playerId == id)
            {
                return gift;
            }
        }
        return null;
    }

    /// <summary>
    /// In a virtual list, index is the data index and obj is a reused display item, so each call
    /// reloads that item with the player at index.
    /// </summary>
    private void RenderListItem(int index, GObject obj)
    {
        UI_SelectPlayer3DCom com = (UI_SelectPlayer3DCom)obj.asCom;

        List<PlayerInfoPO> infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;

        PlayerInfoPO playerInf = infs[index];
        com.Loader(playerInf);
    }

    #region IUIWindow
    public override void ReAwake()
    {

    }

    /// <summary>
    /// Called when the window is shown again. If the selected hero is already centred, it only
    /// refreshes entry levels and re-scrolls. Otherwise it re-centres through both MoveChange
    /// overloads. Both paths then ask whether the upgrade ad is ready, clear the chosen free entry,
    /// pick a new one if it is, and refresh that entry.
    /// </summary>
    public override void ReStart()
    {

        int playerId = Constant.Select_HeroId;
        int newIndex = GetSelectIndex(playerId);
        if (lastSelectIndex == newIndex)
        {
            RefreshEntiryList();

            int tmpCache = lastSelectIndex - 1;
            // Scrolling to the item before the selected one centres the selected one, the inverse
            // of the +1 in OnScorellEnd. For index 0 of 8 items it scrolls to 7.
            _fui.m_List_players.ScrollToView(tmpCache < 0 ? (_fui.m_List_players.numItems - 1) : tmpCache);

            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, delegate (bool isOpen)
            {
                jueseshengji = null;
                if (isOpen)
                {
                    UpdateAwardAdBtn();
                }
                RefreshAwardBtn();
            });

            return;
        }



        lastSelectIndex = newIndex;


        isScoreMove = false;
        // The first call centres on the selected hero and reloads its role without animation. The
        // second call replaces that with indexCache when a popup left one pending, and returns at
        // once when it is -1.
        MoveChange(false);

        MoveChange();

        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, delegate (bool isOpen)
        {
            jueseshengji = null;
            if (isOpen)
            {
                UpdateAwardAdBtn();
            }
            RefreshAwardBtn();
        });

        _fui.m_erbeijingbi.visible = false;

    }


    /// <summary>
    /// Static, so it is shared across instances: the one upgrade entry currently offered as a free
    /// ad upgrade. It is cleared at every ad-readiness check and after every ad upgrade result.
    /// </summary>
    private static UI_jueSeShengjiu jueseshengji = null;
    /// <summary>
    /// Collects the entries that are upgrade items and not yet at max level, and chooses one at
    /// random. Random.Range with int arguments excludes the upper bound, so any of the Count
    /// entries can be chosen. If none qualify, no entry is chosen.
    /// </summary>
    void UpdateAwardAdBtn()
    {
        List<UI_jueSeShengjiu> listCanUpgrade = new List<UI_jueSeShengjiu>();
        int curplayerId = SelectIndexToPlayerId(lastSelectIndex);
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(curplayerId);
        if (sPlayer.isLock)
        {
            //未解锁的角色禁用广告升级按钮
            return;
        }

        for (int i = 0; i < entryList.Count; i++)
        {
            if (entryList[i].isUpgradeItem && !(entryList[i]).IsLevelMax())
            {
                listCanUpgrade.Add(entryList[i]);
            }
        }
        if (listCanUpgrade.Count > 0)
        {
            jueseshengji = listCanUpgrade[UnityEngine.Random.Range(0, listCanUpgrade.Count)];
        }
    }
    /// <summary>
    /// Turns the chosen entry into a free ad button: the cost, tick and owned count are hidden, the
    /// free button is shown, and isAdFree is set so that CallUpgrade takes the ad path.
    /// </summary>
    void RefreshAwardBtn()
    {
        if (jueseshengji != null && jueseshengji.isUpgradeItem)
        {
            jueseshengji.m_duihao.visible = false;
            jueseshengji.m_Btn_xiaohao.visible = false;
            jueseshengji.m_Text_yongyoushuliang.visible = false;
            jueseshengji.m_Btn_mianfei.visible = true;
            jueseshengji.m_Btn_mianfei.m_title.text = "免费升级";
            jueseshengji.isAdFree = true;
        }
    }


    /// <summary>
    /// Scrolls one step left with animation and plays the button transition toward the left
    /// neighbour. The model is put back to idle; OnScorellEnd then handles the new centre.
    /// </summary>
    private void MoveLeft()
    {
        float posX = _fui.m_List_players.scrollPane.posX;
        _fui.m_List_players.scrollPane.SetPosX(posX - child_width, true);

        CheckButtonAnim(-1);
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }
    }

    private void MoveRight()
    {
        float posX = _fui.m_List_players.scrollPane.posX;
        _fui.m_List_players.scrollPane.SetPosX(posX + child_width, true);

        CheckButtonAnim(1);
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }
    }

    /// <summary>
    /// Close handler after a gift or pack purchase. It re-centres on lastSelectIndex with
    /// animation, reloads the role and buttons, then plays the confirm trigger on the model.
    /// </summary>
    private void LiBaoGain()
    {
        int tmpCache = lastSelectIndex - 1;
        _fui.m_List_players.ScrollToView(tmpCache < 0 ? (_fui.m_List_players.numItems - 1) : tmpCache, true);


        InletRole();
        DoScrollEnd();
        animPlayer3D = GetSelectPlayer();
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetTrigger("ui_determine");
        }
    }
    /// <summary>
    /// Centres on lastSelectIndex, reloads its role and refreshes the buttons; isAni controls both
    /// the scroll animation and the sound and model effects. MoveChange(false) calls bind here.
    /// </summary>
    private void MoveChange(bool isAni = true)
    {
        int tmpCache = lastSelectIndex - 1;
        _fui.m_List_players.ScrollToView(tmpCache < 0 ? (_fui.m_List_players.numItems - 1) : tmpCache, isAni);
        InletRole();
        DoScrollEnd(isAni);
    }

    /// <summary>
    /// A call written as MoveChange() binds to this overload, not to the one above, because C#
    /// prefers the candidate with no defaulted optional arguments. It restores indexCache as the
    /// centred player without animation and does nothing when indexCache is -1.
    /// </summary>
    private void MoveChange()
    {
        if (indexCache == -1)
        {
            return;
        }
        lastSelectIndex = indexCache;
        int tmpCache = indexCache - 1 < 0 ? (_fui.m_List_players.numItems - 1) : indexCache - 1;
        _fui.m_List_players.ScrollToView(tmpCache, false);
        ChangeRole(SelectIndexToPlayerId(indexCache));
        DoScrollEnd(false);


    }

    /// <summary>
    /// Maps a player id to its position in AllPlayerInf. An unknown id gives 0, so callers land on
    /// the first player instead of failing.
    /// </summary>
    public int GetSelectIndex(int selectPlayerId)
    {
        List<PlayerInfoPO> infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        for (int i = 0; i < infs.Count; i++)
        {
            PlayerInfoPO inf = infs[i];
            if (inf.id == selectPlayerId)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// The index must lie within 0 to Count - 1. The List indexer throws for any other value,
    /// including the starting lastSelectIndex of -1.
    /// </summary>
    public int SelectIndexToPlayerId(int index)
    {
        List<PlayerInfoPO> infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        return infs[index].id;
    }

    #endregion


    #region logic


    /// <summary>
    /// Re-reads every entry's level, for example after one entry was upgraded or the window came
    /// back.
    /// </summary>
    private void RefreshEntiryList()
    {
        for (int i = 0; i < entryList.Count; i++)
        {
            entryList[i].UpdateEnitryLevel();
        }
    }


    private void InletRole()
    {
        ChangeRole(SelectIndexToPlayerId(lastSelectIndex));

    }

    /// <summary>
    /// Loads the prototype info into playerInf, the shared field later read for sound type and
    /// entry setup. Locked ids 2002, 2003 and 2015 get an unlock-condition prefix before their
    /// name. It then rebuilds the upgrade entries for this player.
    /// </summary>
    private void ChangeRole(int playerId)
    {
        playerInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);

        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (playerId == 2002 && sPlayer.isLock)
        {
            _fui.m_roleName.text = "第一场景建造满级解锁" + playerInf.name;
        }
        else if (playerId == 2003 && sPlayer.isLock)
        {
            _fui.m_roleName.text = "第二场景建造满级解锁" + playerInf.name;
        }
        else if (playerId == 2015 && sPlayer.isLock)
        {
            _fui.m_roleName.text = "第三场景建造满级解锁" + playerInf.name;
        }
        else
        {
            _fui.m_roleName.text = playerInf.name;
        }

        CreateEntry();
    }

    /// <summary>
    /// Rebinds the four upgrade entries to the current playerInf. Old handlers are released first
    /// so each button keeps one binding, and both the cost button and the free button of every
    /// entry call CallUpgrade with that entry as the callback data. m_List must have at least four
    /// children of type UI_jueSeShengjiu.
    /// </summary>
    private void CreateEntry()
    {
        RemoveBtnEvent();
        int entryCount = 4;
        for (int i = 0; i < entryCount; i++)
        {
            UI_jueSeShengjiu upgradeItem = _fui.m_List.GetChildAt(i) as UI_jueSeShengjiu;
            upgradeItem.SetPlayerEntry(playerInf, i);
            entryList.Add(upgradeItem);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(upgradeItem.GetUpgradeBtn(), i, new CustomEventDelegate(CallUpgrade), upgradeItem);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(upgradeItem.GetUpgradeFreeBtn(), i, new CustomEventDelegate(CallUpgrade), upgradeItem);
        }
    }

    /// <summary>
    /// Releases the handlers on both buttons of each tracked entry and empties entryList.
    /// CreateEntry relies on this to avoid double registration.
    /// </summary>
    private void RemoveBtnEvent()
    {
        for (int i = 0; i < entryList.Count; i++)
        {
            UI_jueSeShengjiu upgrade = entryList[i];
            SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(upgrade.GetUpgradeBtn());
            SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(upgrade.GetUpgradeFreeBtn());
        }
        entryList.Clear();
    }


    /// <summary>
    /// Releases entry handlers before destroying the entry children, then runs the base disposal.
    /// </summary>
    public override void DisposeWindow()
    {

        RemoveBtnEvent();

        _fui.m_List.RemoveChildren(0, -1, true);

        base.DisposeWindow();
    }

    #endregion

    #region eventlogic

    private void NotifUpdateCurrent(Notification notif)
    {
        _fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
        _fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
        _fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
    }


    private void ClickChangeRoleLeft(FUIEventCallBack callBack)
    {
        MoveLeft();
    }

    private void ClickChangeRoleRight(FUIEventCallBack callBack)
    {
        MoveRight();
    }


    /// <summary>
    /// Makes the centred player the selected hero in Constant, in the user record and in
    /// resultPlayerId, and saves. It then switches the home model and re-centres without animation,
    /// which reloads playerInf for the selected-sound choice below. It ends with the confirm
    /// trigger on the model.
    /// </summary>
    private void ClickSelectPlayer(FUIEventCallBack callBack)
    {

        Constant.Select_HeroId = SelectIndexToPlayerId(lastSelectIndex);
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId=Constant.Select_HeroId;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();




        SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.Select_HeroId);

        // Runs with isAni false, so DoScrollEnd skips the prepared sound and the select animation
        // that would clash with the selected sound played here.
        MoveChange(false);

        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();



        PlayerInfoPO playerInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.Select_HeroId);

        StopAllSound();
        if (playerInf.type == 1)
        {
            pigmanSelected = AudioManager.PlaySound(SoundId.pigman_selected);
        }
        else if (playerInf.type == 2)
        {
            fifiSelected = AudioManager.PlaySound(SoundId.fifi_selected);
        }
        else if (playerInf.type == 3)
        {
            dullmanSelected = AudioManager.PlaySound(SoundId.dullman_selected);
        }

        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }

        animPlayer3D = GetSelectPlayer();
        animPlayer3D.Controller.SetTrigger("ui_determine");
    }



    /// <summary>
    /// Searches only the currently rendered children of the virtual list; returns null if the
    /// player at index has no rendered item.
    /// </summary>
    private UI_SelectPlayer3DCom GetPlayerFromIndex(int index)
    {

        int total = _fui.m_List_players.numChildren;
        int pid = SelectIndexToPlayerId(index);
        for (int i = 0; i < total; i++)
        {
            UI_SelectPlayer3DCom player = _fui.m_List_players.GetChildAt(i) as UI_SelectPlayer3DCom;
            if (player.inf.id == pid)
            {
                return player;
            }
        }
        return null;
    }


    /// <summary>
    /// Finds the rendered model item for the player at lastSelectIndex by comparing player ids. It
    /// returns null when that item is not among the rendered children.
    /// </summary>
    public UI_SelectPlayer3DCom GetSelectPlayer()
    {
        float cx = _fui.m_List_players.scrollPane.posX + _fui.m_List_players.viewWidth / 2;

        int n = _fui.m_List_players.numChildren;
        int pid = SelectIndexToPlayerId(lastSelectIndex);
        for (int i = 0; i < n; i++)
        {
            UI_SelectPlayer3DCom child = _fui.m_List_players.GetChildAt(i) as UI_SelectPlayer3DCom;

            if (child.inf.id == pid)
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// Pays for the gift tied to heroId. On result 1 it grants the awards, shows a reward popup and
    /// calls LiBaoGain when that popup closes. Hero 2006 gets extra text naming a pet. Results 0, 2
    /// and any other value change nothing.
    /// </summary>
    private void BuyHero(int heroId)
    {

        PlayerGiftInfoPO giftInfo = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftByPlayerId(heroId);
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(giftInfo.payId);

        SingletonManagerBase<PayManager>.GetInstance().Pay(giftInfo.payId, delegate (int result)
        {
            switch (result)
            {
                default:
                    break;
                case 1:
                    {
                        OnBuyPlayerCompleted(giftInfo.payId);

                        FUIWindow_RewardTipsVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                        if (heroId == 2006)
                        {
                            window.Initialize(payInfo.awardIds, "获得[color=#FF0000]" + giftInfo.desc1 + giftInfo.desc2 + "[/color]和以下物品：" +
                                "[color=#FF0000]宠物阿虎", null);
                        }
                        else
                        {
                            window.Initialize(payInfo.awardIds, "获得[color=#FF0000]" + giftInfo.desc1 + giftInfo.desc2 + "[/color]和以下物品：", null);
                        }
                        window.CloseHandler = LiBaoGain;
                        Global.StatisticsByPifu(heroId);
                        break;
                    }
                case 0:
                    {

                        break;
                    }
                case 2:
                    {

                        break;
                    }
            }
        });
    }


    /// <summary>
    /// Branches by player id. Ids 2002, 2003 and 2015 only show an unlock hint, except 2002 off
    /// iOS, which stores indexCache and opens an unlock popup. Players without a gift are bought
    /// with in-game currency. Gift players pay through BuyHero or through a direct payment that
    /// shows an unlock effect.
    /// </summary>
    private void ClickBuyPlayer(FUIEventCallBack callBack)
    {

        int index = lastSelectIndex;

        int playerId = SelectIndexToPlayerId(index);

        if (playerId == 2002)
        {
            if (Global.IsIOSPlatform())
            {
                Global.TextPopupBox("开启第二关解锁角色！");
            }
            else
            {
                // Stored before the popup, so ReStart returns to this player when the window comes
                // back.
                indexCache = lastSelectIndex;
                SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Gamejuesejiesuo);
            }

        }
        else if (playerId == 2003)
        {
            Global.TextPopupBox("开启第三关解锁角色！");
        }
        else if (playerId == 2015)
        {
            Global.TextPopupBox("开启第四关解锁角色！");
        }
        else
        {
            PlayerGiftInfoPO giftInfo = GetGiftItemBuyPayid(playerId);
            if (giftInfo == null)
            {

                PlayerInfoPO playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
                // Consume spends the cost only when affordable. On success the player is unlocked,
                // re-centred and saved, gift data is refreshed, and the purchase is reported to
                // statistics.
                if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(playerInfo.buyConsumeId))
                {
                    SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
                    sPlayer.isLock = false;
                    MoveChange(false);
                    SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
                    SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
                    Global.StatisticsBuyRole(playerId);
                    Global.StatisticsByBuyRole(playerId);
                    animPlayer3D = GetSelectPlayer();
                    if (animPlayer3D != null)
                    {
                        animPlayer3D.Controller.SetTrigger("ui_determine");
                    }
                }
                else
                {
                    ConsumeInfoPO consumeInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(playerInfo.buyConsumeId);
                    Currency currency = (Currency)consumeInfo.value1;
                    if (currency == Currency.Gold)
                    {
                        long playerMoney = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(currency);
                        int needMoney = consumeInfo.value2;
                        // Shortfall and card count for the top-up popup. For a need of 1000 with
                        // 850 gold, lack is 150 and cardCount is 150 / 30 = 5. For a lack of 20,
                        // integer division gives 0 and the clamp raises it to 1.
                        int lackMoney = needMoney - (int)playerMoney;

                        Currency cardCurrency = Currency.Firecracker;
                        int cardCount = lackMoney / 30;
                        cardCount = UnityEngine.Mathf.Clamp(cardCount, 1, int.MaxValue);



                        FUIWindow_TishiwenziVO tishi = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Tishiwenzi) as FUIWindow_TishiwenziVO;
                        // The callback unlocks the player with the same steps as the
                        // direct-consume path, except that only StatisticsBuyRole is reported.
                        tishi.Initialize(currency, lackMoney, cardCurrency, cardCount, delegate ()
                        {
                            SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
                            sPlayer.isLock = false;
                            MoveChange(false);
                            SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
                            SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
                            Global.StatisticsBuyRole(playerId);
                            animPlayer3D = GetSelectPlayer();
                            if (animPlayer3D != null)
                            {
                                animPlayer3D.Controller.SetTrigger("ui_determine");
                            }
                        });
                    }
                    else if (currency == Currency.Firecracker)
                    {
                        // Short of Firecracker: the pay version opens a small pack popup that
                        // calls LiBaoGain on completion, and other versions only show a message.
                        if (Global.IsPayVersion())
                        {
                            FUIWindow_XiaolibaoUIVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.XiaolibaoUI) as FUIWindow_XiaolibaoUIVO;
                            window.Initialize(playerId, null, null, delegate ()
                            {
                                LiBaoGain();
                            });
                        }
                        else
                        {
                            Global.TextPopupBox("超能卡不足！");
                        }



                    }
                    else
                    {
                        // Any other currency: the pay version opens a currency pack popup set to
                        // that currency, and other versions only show a message.
                        if (Global.IsPayVersion())
                        {
                            FUIWindow_juesekubaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
                            window.targetCurrencyType = (int)currency;
                        }
                        else
                        {
                            Global.TextPopupBox("钻石卡不足！");
                        }
                    }
                }
            }
            else if (playerId == Constant.Player_FeiFeiId)
            {
                BuyHero(playerId);
            }
            else if (playerId == Constant.Player_Konglong)
            {
                BuyHero(playerId);
            }
            else if (playerId == Constant.Player_HaiDao)
            {
                BuyHero(playerId);
            }
            else
            {
                PlayerGiftInfoPO giftInfo2 = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftByPlayerId(playerId);

                SingletonManagerBase<PayManager>.GetInstance().Pay(giftInfo2.payId, delegate (int result)
                {
                    switch (result)
                    {
                        default:
                            break;
                        case 1:
                            {
                                OnBuyPlayerCompleted(giftInfo2.payId);
                                FUIWindow_UIUnLockRoleEffectVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.UIUnLockRoleEffect) as FUIWindow_UIUnLockRoleEffectVO;
                                window.Initialize(playerId, null, delegate ()
                                {
                                    LiBaoGain();
                                });
                                break;
                            }
                        case 0:
                            {
                                break;
                            }
                        case 2:
                            {
                                break;
                            }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Grants each award of the pay record in order, saves currency, refreshes gift data and posts
    /// "u_home_refreshbtn" so that the home screen can update its buttons.
    /// </summary>
    private void OnBuyPlayerCompleted(string payId)
    {
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(payId);
        List<int> awards = payInfo.awardIds;
        for (int i = 0; i < awards.Count; i++)
        {
            SingletonManagerBase<AwardManager>.GetInstance().Award(awards[i]);
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
        SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
        NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
    }


    /// <summary>
    /// Reports an UPGRADE_ROLE statistics event with the player id as the string value of "tid".
    /// </summary>
    private void StatisticsUpgradeRole(int playerId)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        map.Add("tid", string.Empty + playerId);
        BXStatisticsManage.Instance.Event("UPGRADE_ROLE", map);
    }


    private void PopPayUI(FUIEventCallBack callBack)
    {
        Global.ChangeInterface(FUIInterfaceId.PayTheMall);
    }

    /// <summary>
    /// Clears the pending index so the next ReStart centres on the selected hero, not on a stale
    /// player.
    /// </summary>
    private void BackInterface(FUIEventCallBack callBack)
    {
        indexCache = -1;
        Global.ChangeInterface(FUIInterfaceId.Home);
    }

    //升级成功的处理
    private void UpgradeItem(UI_jueSeShengjiu com)
    {
        // Applies the upgrade, saves, re-reads all entry levels, then plays the effect on the
        // display child at position 1 of the players list, which is taken by position and not
        // looked up by player id.
        com.Upgrade();
        com.UpdateEnitryLevel();
        SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
        RefreshEntiryList();
        int hemen_index = 1;
        UI_SelectPlayer3DCom jlj = _fui.m_List_players.GetChildAt(hemen_index) as UI_SelectPlayer3DCom;
        jlj.PlayUpgradeEffect();
        StatisticsUpgradeRole(com.GetPlayerInf().id);
    }

    /// <summary>
    /// Ignored while the carousel moves or when the entry's player is locked. A free ad entry plays
    /// a rewarded video and upgrades only when the video completes; the free slot is cleared for
    /// either result. Otherwise the cost is consumed and the entry upgraded, or, if the cost cannot
    /// be paid, indexCache is stored and an upgrade popup opens.
    /// </summary>
    private void CallUpgrade(FUIEventCallBack callBack)
    {

        if (isScoreMove)
        {
            return;
        }
        UI_jueSeShengjiu com = (UI_jueSeShengjiu)callBack.data;

        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(com.GetPlayerInf().id);
        if (sPlayer.isLock)
        {
            return;
        }
        if (com.isAdFree)
        {
            Global.heroupnum();
            SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.hero_upgrade, delegate (int type, string desc)
            {
                jueseshengji = null;
                if (type == 1)
                {
                    UpgradeItem(com);
                    Global.heroupsumovie();
                }
                else
                {
                    Global.heroupdemovie();
                }
                SingletonManagerBase<ADManager>.GetInstance().HideBanner();
                Debug.Log("Home Upgrade AD paly:" + type + " |desc:" + desc);
            });


            return;
        }

        if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(com.GetUpgradeConsumeId()))
        {
            UpgradeItem(com);
        }
        else
        {
            indexCache = lastSelectIndex;
            FUIWindow_JianzhushengjiVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Jianzhushengji) as FUIWindow_JianzhushengjiVO;
            window.Initialize(0, null);
        }


    }

    /// <summary>
    /// Releases each rendered model's upgrade effect, stops the voice lines and drops the model
    /// reference, so nothing from this screen keeps playing while it is hidden.
    /// </summary>
    public override void HideWindow()
    {
        base.HideWindow();
        for (int i = 0; i < _fui.m_List_players.numChildren; i++)
        {
            UI_SelectPlayer3DCom player = _fui.m_List_players.GetChildAt(i) as UI_SelectPlayer3DCom;
            player.ReleaseUpgradeEffect();
        }
        StopAllSound();
        animPlayer3D = null;
    }


    #endregion



    #region Static Methods
    /// <summary>
    /// 创建FUIWindow_JueSeShengJiVO窗口
    /// <returns>返回创建的FUIWindow_JueSeShengJiVO窗口。</returns>
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        // Loads the package, creates the FairyGUI component, adds it under the root and attaches
        // this window as a component of its GameObject. SetWindow then stores the typed view that
        // every other member reads through _fui.
        UIPackage.AddPackage("UI/game");
        UI_JueSeShengJi fui = UI_JueSeShengJi.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_JueSeShengJiVO window = fui.displayObject.gameObject.AddComponent<FUIWindow_JueSeShengJiVO>();
        window.SetWindow(fui);
        return window;
    }
    #endregion

    /// <summary>
    /// Typed view of the window component, assigned in SetWindow; the other members assume it is
    /// already set.
    /// </summary>
    protected UI_JueSeShengJi _fui;
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_JueSeShengJi)window;
    }


    /// <summary>
    /// Data index of the centred player in AllPlayerInf. It stays -1 until ReStart or OnScorellEnd
    /// sets it.
    /// </summary>
    private int lastSelectIndex = -1;

    /// <summary>
    /// The four upgrade entries of the current player, filled by CreateEntry and emptied by
    /// RemoveBtnEvent.
    /// </summary>
    private List<UI_jueSeShengjiu> entryList = new List<UI_jueSeShengjiu>();

    private List<UIPlayerController> _playerControll = new List<UIPlayerController>();

    /// <summary>
    /// Model item last fetched through GetSelectPlayer. It can be null when that model is not
    /// rendered, and HideWindow clears it.
    /// </summary>
    private UI_SelectPlayer3DCom animPlayer3D;

    /// <summary>
    /// Releases every voice-line handle that still exists and is not already released. The fields
    /// keep their old handles, so the isRelease check is what prevents releasing the same node
    /// twice.
    /// </summary>
    void StopAllSound()
    {
        if (pigmanSelected != null)
        {
            if (!pigmanSelected.isRelease)
            {
                pigmanSelected.Release();
            }
        }
        if (pigmanPrepared != null)
        {
            if (!pigmanPrepared.isRelease)
            {
                pigmanPrepared.Release();
            }
        }

        if (fifiSelected != null)
        {
            if (!fifiSelected.isRelease)
            {
                fifiSelected.Release();
            }
        }
        if (fifiPrepared != null)
        {
            if (!fifiPrepared.isRelease)
            {
                fifiPrepared.Release();
            }
        }

        if (dullmanSelected != null)
        {
            if (!dullmanSelected.isRelease)
            {
                dullmanSelected.Release();
            }
        }
        if (dullmanPrepared != null)
        {
            if (!dullmanPrepared.isRelease)
            {
                dullmanPrepared.Release();
            }
        }
    }
    /// <summary>
    /// Android trial handler. It follows the iOS flow but uses a rewarded video. On failure (type
    /// 0) it shows a popup whose continue action calls this method again, which re-runs the reset
    /// and try-count checks.
    /// </summary>
    public void TryPlayerByVideo(FUIEventCallBack callBack)
    {
        int playerId = SelectIndexToPlayerId(lastSelectIndex);

        CheckResetTryCount(playerId);
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (sPlayer.tryCount > 0)
        {
            SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.tryPlayer_android_video, delegate (int type, string desc)
            {
                // Reported for every video result, before the result is checked.
                Global.trialheroclickmovie1();
                if (type == 1)
                {
                    ClickSelectPlayer(null);

                    SetPlayerTryState(playerId);
                    // Records the trial with the Android arguments 3, 3, after the selection so
                    // that SetPlayerTryState above already saw this player as the current hero.
                    Global.SetPlayerTryState(playerId, 3, 3);
                    // As on iOS, a try is spent only after a finished video; CheckResetTryCount
                    // has already applied the 24-hour reset before tryCount was read.
                    sPlayer.tryCount--;
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
                    Global.trialherosumovie1();
                }
                else if (type == 0)
                {
                    Global.GoOnVideoPopupBox(desc, delegate () {
                        TryPlayerByVideo(null);
                    });
                    Global.trialherodemovie1();
                }
            });


        }
        else
        {
            // Reached when no tries are left after the daily reset check.
            Global.TextPopupBox("每个角色每天最多试玩1次");
        }
    }
}
