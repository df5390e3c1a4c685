/*
 * Shows a scrolling row of UI_jueselibao panels, one per PlayerGiftInfoPO, and handles buying,
 * closing and the trial buttons on each. Initialize, Initialize2 and InitWithOneAndTry rebuild the
 * list children and the libaos cache and register each panel's buttons. They then call a
 * SetupVisible variant that fills the panels from data, while initializeGuard keeps OnUpdate out.
 * A buy goes through PayManager.Pay, and on result 1 Gain grants the awards before the window
 * closes and a reward tips popup opens. On iOS and Android, OnUpdate polls each panel's remaining
 * trial time every frame to swap the trial buttons and refresh a countdown. The trial buttons
 * either play a reward video first or switch the selected role directly, and the game starts half
 * a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FUIWindow_haohualibaoVO : FUIWindowBase
{
    /// <summary>
    /// Set by the first close click, so further clicks on any panel's close buttons do nothing
    /// until ReStart or an Initialize variant resets it.
    /// </summary>
    private bool closeGuard = false;
    /// <summary>
    /// Called from Gain after a successful purchase and cleared there, so it fires once per
    /// assignment.
    /// </summary>
    public Action handler;
    /// <summary>
    /// Handed to the reward tips popup as its CloseHandler after a purchase; it is not cleared
    /// here.
    /// </summary>
    public Action SuccessHandler;
    /// <summary>
    /// Called once after a close button shuts the window, then cleared.
    /// </summary>
    public Action FailHandler;

    /// <summary>
    /// Receives the purchased panel's roleId after a successful payment, then is cleared.
    /// </summary>
    public Action<int> ChangeRoleHandler;

    // 右划按钮的宽度
    private float defaultWidth = 800f;

    /// <summary>
    /// Assigned by SetWindow; every other member reads it, so SetWindow must run before any of
    /// them.
    /// </summary>
    protected game.UI_haohualibao _fui = null;
    /// <summary>
    /// Holds the panels created by the latest Initialize variant in list order; OnScorellEnd and
    /// OnUpdate iterate it.
    /// </summary>
    List<game.UI_jueselibao> libaos = new List<game.UI_jueselibao>();

    // 剩余小时
    private int hour;
    // 剩余分钟
    private int minute1;
    // 剩余秒数
    private int second;
    // 剩余毫秒
    private int millisecond;

    /// <summary>
    /// Starts true, so OnUpdate does nothing until the first Initialize variant has finished
    /// configuring its panels.
    /// </summary>
    private bool initializeGuard = true;
    /// <summary>
    /// Both arrow buttons share one handler, which tells them apart by the sender.
    /// </summary>
    public override void InitOnAwake()
    {
        base.InitOnAwake();
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_JueSeLiBao.m_Btn_zuo, OnHorizontalButtonClick);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_JueSeLiBao.m_Btn_you, OnHorizontalButtonClick);
    }

    /// <summary>
    /// Runs on scroll end and right after each rebuild, starting one delayed PlayDeter per panel.
    /// </summary>
    private void OnScorellEnd()
    {
        for (int i = 0; i < libaos.Count; i++)
        {
            StartCoroutine( AC(libaos[i]));
        }
    }

    /// <summary>
    /// Waits 0.5 s before PlayDeter. It runs on this component, so Unity stops it if the window's
    /// GameObject is deactivated or destroyed first.
    /// </summary>
    IEnumerator AC(game.UI_jueselibao item)
    {
        yield return new WaitForSeconds(0.5f);
        item.PlayDeter();
    }

    public override void ReStart()
    {
        base.ReStart();
        // The scroll-end listener is added on every ReStart.
        _fui.m_JueSeLiBao.m_giftList.scrollPane.onScrollEnd.Add(OnScorellEnd);
        closeGuard = false;
    }

    /// <summary>
    /// Builds exactly one panel for heroId and hides both arrows. SetupVisibleWithTry then fills
    /// the panel from the gift found for that id.
    /// </summary>
    public void InitWithOneAndTry(int heroId)
    {
        initializeGuard = true;
        _fui.m_JueSeLiBao.m_Btn_you.visible = false;
        _fui.m_JueSeLiBao.m_Btn_zuo.visible = false;
        _fui.m_JueSeLiBao.m_giftList.RemoveChildren();
        libaos.Clear();


        {
            game.UI_jueselibao libao = game.UI_jueselibao.CreateInstance();
            _fui.m_JueSeLiBao.m_giftList.AddChild(libao);
            libaos.Add(libao);
            // Event index 1 is used for this single panel; the panel is passed as callback data,
            // which the buy and trial handlers cast back.
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_dakai, 1, OnBuyButtonClick, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_guanbi, 1, OnCloseButtonClick);

            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosGuanbi_2, 1, OnCloseButtonClick);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_1, 1, RunWithAd, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_2, 1, RunWithNotAd, libao);
        }

        closeGuard = false;
        // Called directly so the delayed PlayDeter also runs on first display, not only after a
        // scroll.
        OnScorellEnd();

        PlayerGiftInfoPO po = PlayerGiftManager.GetInstance().GetGiftByPlayerId(heroId);
        SetupVisibleWithTry(po);
        initializeGuard = false;
    }

    /// <summary>
    /// Hides the standard close button on iOS or Android; on other platforms it keeps whatever
    /// visibility the panel had.
    /// </summary>
    private void SetupAndroidScatter(game.UI_jueselibao libao)
    {
        if (Global.IsIOSPlatform())
        {
            libao.m_Btn_guanbi.visible = false;
        }
        if (Global.IsAndroidPlatform())
        {
            libao.m_Btn_guanbi.visible = false;

        }
    }

    /// <summary>
    /// Mobile only. A demo time of 0 shows the first trial button, enabled and touchable only when
    /// CanTryPlayer allows the role; any other value shows the second trial button instead.
    /// </summary>
    private void SetupAdVisiable(game.UI_jueselibao libao)
    {
        if (Global.IsIOSPlatform() || Global.IsAndroidPlatform())
        {
            long playerDemoTime = Global.getPlayerDemoTimeSecondInfo(libao.roleId);


            if (playerDemoTime == 0)
            {
                libao.m_Btn_iosMianfei_1.visible = true;
                libao.m_Btn_iosMianfei_2.visible = false;

                if (Global.CanTryPlayer(libao.roleId))
                {
                    libao.m_Btn_iosMianfei_1.grayed = false;
                    libao.m_Btn_iosMianfei_1.touchable = true;
                }
                else
                {
                    libao.m_Btn_iosMianfei_1.grayed = true;
                    libao.m_Btn_iosMianfei_1.touchable = false;

                }
            }
            else
            {
                // 在试玩时间内，我们不让他获得免试玩的奖励
                libao.m_Btn_iosMianfei_1.visible = false;
                libao.m_Btn_iosMianfei_2.visible = true;

            }
        }
    }

    /// <summary>
    /// 设置vo界面的默认显示效果，比如按钮开关，以及试玩时间情况
    /// </summary>
    /// <param name="giftInfo"></param>
    public void SetupVisibleWithTry(PlayerGiftInfoPO giftInfo)
    {
        // 首先将全部礼包先关闭
        for (int i = 0; i < _fui.m_JueSeLiBao.m_giftList.GetChildren().Length; i++)
        {
            _fui.m_JueSeLiBao.m_giftList.GetChildAt(0).visible = false;
        }

        // 然后按照传过来的礼包顺序，一个个的启用相应的礼包
        // 显示顺序是，传过来的列表的顺序
        game.UI_jueselibao libao = _fui.m_JueSeLiBao.m_giftList.GetChildAt(0) as game.UI_jueselibao;

        // Only child 0 is filled and shown, matching the single panel InitWithOneAndTry creates.
        libao.Initialize(giftInfo);
        libao.visible = true;

        // 设置android特殊按钮
        SetupAndroidScatter(libao);

        // After the platform and trial rules, the free button and image are forced off and the
        // icon, price and buy widgets on; OnUpdate may change them again on mobile.
        SetupAdVisiable(libao);
        libao.m_Btn_mianfei_1.visible = false;
        libao.m_img_mianfei.visible = false;
        libao.m_com_icon.visible = true;
        libao.m_Com_icon1.visible = true;
        libao.m_Com_icon2.visible = true;
        libao.m_Text_tejia.visible = true;
        libao.m_lb_tejia.visible = true;
        libao.m_Btn_dakai.visible = true;
    }

    /// <summary>
    /// 设置vo界面的默认显示效果，比如按钮开关
    /// </summary>
    /// <param name="list">需要生成的礼包列表，order里面的词条是游戏，后台提供的参数。</param>
    public void SetupVisible2(List<PlayerGiftInfoPO> list, int playerId = -1)
    {
        // 首先将全部礼包先关闭
        for (int i = 0; i < _fui.m_JueSeLiBao.m_giftList.GetChildren().Length; i++)
        {
            // Everything is hidden first, so any child beyond the number of entries stays hidden.
            _fui.m_JueSeLiBao.m_giftList.GetChildAt(i).visible = false;
        }

        // 将服务器给的列表复制一份出来，方便我们在下面进行一系列操作
        // 不会改变原始资料。
        List<PlayerGiftInfoPO> copyList = new List<PlayerGiftInfoPO>();
        // A shallow copy: the caller's list keeps its order, but the entries are the same objects.
        for (int i = 0; i < list.Count; i++)
        {
            copyList.Add(list[i]);
        }

        // 然后检查一下playerId，如果是有指定的playerId的话
        // 就将那一份礼包设置为第一个显示
        if (playerId != -1)
        {
            // Moves the first entry whose playerId matches to the front; e.g. playerIds [5, 7, 9]
            // with playerId 9 become [9, 5, 7]. With no match the order is unchanged.
            PlayerGiftInfoPO po = null;
            for (int i = 0; i < copyList.Count; i++)
            {
                if (playerId == copyList[i].playerId)
                {
                    po = copyList[i];
                    copyList.RemoveAt(i);
                    break;
                }
            }
            if (po != null)
                copyList.Insert(0, po);

        }

        // 然后按照传过来的礼包顺序，一个个的启用相应的礼包
        // 显示顺序是，传过来的列表的顺序
        for (int i = 0; i < copyList.Count; i++)
        {
            // Child i pairs with entry i, which relies on Initialize2 having created one child per
            // entry of the same list; a child of another type makes the cast yield null.
            game.UI_jueselibao libao = _fui.m_JueSeLiBao.m_giftList.GetChildAt(i) as game.UI_jueselibao;

            libao.Initialize(copyList[i]);
            libao.visible = true;

            // 设置android特殊按钮
            SetupAndroidScatter(libao);

            SetupAdVisiable(libao);
            libao.m_Btn_mianfei_1.visible = false;
            libao.m_img_mianfei.visible = false;
            libao.m_com_icon.visible = true;
            libao.m_Com_icon1.visible = true;
            libao.m_Com_icon2.visible = true;
            libao.m_Text_tejia.visible = true;
            libao.m_lb_tejia.visible = true;
            libao.m_Btn_dakai.visible = true;
        }
    }

    /// <summary>
    /// 设置vo界面的默认显示效果，比如按钮开关
    /// </summary>
    /// <param name="list">需要生成的礼包列表，order里面的词条是游戏，后台提供的参数。</param>
    public void Initialize2(List<PlayerGiftInfoPO> list, int playerId = -1)
    {
        // Differs from Initialize in leaving the arrow buttons' visibility untouched and in using
        // SetupVisible2, which does not reorder the caller's list.
        initializeGuard = true;
        _fui.m_JueSeLiBao.m_giftList.RemoveChildren();
        libaos.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            game.UI_jueselibao libao = game.UI_jueselibao.CreateInstance();
            _fui.m_JueSeLiBao.m_giftList.AddChild(libao);
            libaos.Add(libao);

            // Index i keeps each panel's registrations apart, and the panel itself travels as
            // callback data.
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_dakai, i, OnBuyButtonClick, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_guanbi, i, OnCloseButtonClick);

            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosGuanbi_2, i, OnCloseButtonClick);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_1, i, RunWithAd, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_2, i, RunWithNotAd, libao);
        }

        closeGuard = false;
        OnScorellEnd();

        SetupVisible2(list, playerId);
        // Cleared only after every panel is configured, so OnUpdate never reads a half-built
        // panel.
        initializeGuard = false;
    }

    /// <summary>
    /// 设置vo界面的默认显示效果，比如按钮开关
    /// </summary>
    /// <param name="list">需要生成的礼包列表，order里面的词条是游戏，后台提供的参数。</param>
    public void SetupVisible(List<PlayerGiftInfoPO> list, int playerId = -1)
    {
        // 首先将全部礼包先关闭
        for (int i = 0; i < _fui.m_JueSeLiBao.m_giftList.GetChildren().Length; i++)
        {
            // All children are hidden before the visible ones are turned back on.
            _fui.m_JueSeLiBao.m_giftList.GetChildAt(i).visible = false;
        }

        // 然后检查一下playerId，如果是有指定的playerId的话
        // 就将那一份礼包设置为第一个显示
        if (playerId != -1)
        {
            // Unlike SetupVisible2, this moves the matched entry within the caller's own list, so
            // the caller sees the new order afterwards.
            PlayerGiftInfoPO po = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (playerId == list[i].playerId)
                {
                    po = list[i];
                    list.RemoveAt(i);
                    break;
                }
            }
            if (po != null)
                list.Insert(0, po);
        }


        // 然后按照传过来的礼包顺序，一个个的启用相应的礼包
        // 显示顺序是，传过来的列表的顺序
        for (int i = 0; i < list.Count; i++)
        {
            // The panels were created before the reorder, but only their count matters; each is
            // filled here from the reordered entry i.
            game.UI_jueselibao libao = _fui.m_JueSeLiBao.m_giftList.GetChildAt(i) as game.UI_jueselibao;

            libao.Initialize(list[i]);
            libao.visible = true;

            // 设置android特殊按钮
            SetupAndroidScatter(libao);

            SetupAdVisiable(libao);
            libao.m_Btn_mianfei_1.visible = false;
            libao.m_img_mianfei.visible = false;
            libao.m_com_icon.visible = true;
            libao.m_Com_icon1.visible = true;
            libao.m_Com_icon2.visible = true;
            libao.m_Text_tejia.visible = true;
            libao.m_lb_tejia.visible = true;
            libao.m_Btn_dakai.visible = true;
        }
    }

    /// <summary>
    /// 设置vo界面的默认显示效果，比如按钮开关
    /// </summary>
    /// <param name="list">需要生成的礼包列表，order里面的词条是游戏，后台提供的参数。</param>
    public void Initialize(List<PlayerGiftInfoPO> list, int playerId = -1)
    {
        // Reads list[0] first, so an empty list throws before anything is built.
        initializeGuard = true;
        // 如果是独立礼包，或者只有一个礼包，我们不显示按钮
        if (list[0].giftType == 2 || list.Count == 1)
        {
            // Arrows are hidden when the first entry has giftType 2 or there is only one entry.
            _fui.m_JueSeLiBao.m_Btn_you.visible = false;
            _fui.m_JueSeLiBao.m_Btn_zuo.visible = false;
        }
        else
        {
            _fui.m_JueSeLiBao.m_Btn_you.visible = true;
            _fui.m_JueSeLiBao.m_Btn_zuo.visible = true;
        }
        _fui.m_JueSeLiBao.m_giftList.RemoveChildren();
        libaos.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            game.UI_jueselibao libao = game.UI_jueselibao.CreateInstance();
            _fui.m_JueSeLiBao.m_giftList.AddChild(libao);
            libaos.Add(libao);

            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_dakai, i, OnBuyButtonClick, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_guanbi, i, OnCloseButtonClick);

            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosGuanbi_2, i, OnCloseButtonClick);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_1, i, RunWithAd, libao);
            FUIEventManager.GetInstance().AddCustomEventArray(libao.m_Btn_iosMianfei_2, i, RunWithNotAd, libao);
        }


        closeGuard = false;
        OnScorellEnd();

        // Passes the caller's list itself, which SetupVisible may reorder.
        SetupVisible(list, playerId);
        initializeGuard = false;
    }


    private void OnBuyButtonClick(FUIEventCallBack callback)
    {
        // Reads payId, roleId and awardIds from the panel before paying, so the callback uses
        // these values even if the panel changes.
        game.UI_jueselibao libao = callback.data as game.UI_jueselibao;

        string payId = libao.payId;
        int playerId = libao.roleId;
        List<int> awardIds = libao.awardIds;

        PayManager.GetInstance().Pay(payId, delegate (int result)
        {
            switch (result)
            {
                // Only result 1 acts; results 0 and 2 leave the window open with nothing granted.
                case 1:
                    // Awards are granted and saved before the window closes and the reward tips
                    // popup opens. Its text wraps the panel's desc1 and desc2 in red colour
                    // markup.
                    Gain(payId, awardIds, playerId);
                    FUIPopupManager.GetInstance().ClosePopup(this);

                    FUIWindow_RewardTipsVO vo = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                    vo.Initialize(awardIds, "获得[color=#FF0000]" + libao.inf.desc1 + libao.inf.desc2 + "[/color]和以下物品：", null);
                    vo.CloseHandler = SuccessHandler;
                    if (ChangeRoleHandler != null)
                    {
                        //id 即为playerid
                        ChangeRoleHandler(playerId);
                        // Cleared so a later purchase from the same window does not switch roles
                        // again.
                        ChangeRoleHandler = null;
                    }
                    Global.StatisticsByPifu(playerId);
                    break;
                case 0:
                    break;
                case 2:
                    break;
            }
        });
    }

    private void OnCloseButtonClick(FUIEventCallBack callback)
    {
        // Several close buttons per panel share this handler; the guard keeps a second click from
        // closing twice or calling FailHandler again.
        if (closeGuard)
        {
            return;
        }

        closeGuard = true;
        // The window closes before FailHandler runs.
        FUIPopupManager.GetInstance().ClosePopup(this);

        if (FailHandler != null)
        {
            FailHandler();
            FailHandler = null;
        }
    }

    private void OnHorizontalButtonClick(FUIEventCallBack callback)
    {
        GButton btn = callback.sender.asButton;
        // The left arrow subtracts defaultWidth from the scroll position and the right one adds
        // it, with animation; e.g. posX 1600 goes to 800 on the left arrow.
        if (btn == _fui.m_JueSeLiBao.m_Btn_zuo)
        {
            float posX = _fui.m_JueSeLiBao.m_giftList.scrollPane.posX;
            _fui.m_JueSeLiBao.m_giftList.scrollPane.SetPosX(posX - defaultWidth, true);
        }
        else
        {
            float posX = _fui.m_JueSeLiBao.m_giftList.scrollPane.posX;
            _fui.m_JueSeLiBao.m_giftList.scrollPane.SetPosX(posX + defaultWidth, true);
        }
    }

    /// <summary>
    /// 实际加载奖励
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="awardIds"></param>
    /// <param name="playerId"></param>
    private void Gain(string payId, List<int> awardIds, int playerId)
    {
        // Grants each award id in order, then saves currency once and refreshes gift data. It then
        // posts the home refresh notification and calls handler once.
        for (int i = 0; i < awardIds.Count; i++)
        {
            int awardId = awardIds[i];
            AwardManager.GetInstance().Award(awardId);
        }
        UserDataManager.GetInstance().SoleSaveCurrency();
        PlayerGiftManager.GetInstance().RefresGiftDatas();

        // 刷新主场景下的按钮排序
        NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");



        if (handler != null)
        {
            handler();
            handler = null;
        }

    }

    /// <summary>
    /// 将秒转换为格式00：00:00。
    /// </summary>
    public string TimeFormat(float timeSpend)
    {
        // Integer truncation splits the seconds; e.g. 3725.5 gives hour 1, minute1 2, second 5 and
        // millisecond 500, and returns "01:02:05". The milliseconds are stored but not printed,
        // and D2 is a minimum width, so 100 hours or more prints three digits.
        hour = (int)timeSpend / 3600;

        minute1 = ((int)timeSpend - hour * 3600) / 60;

        second = (int)timeSpend - hour * 3600 - minute1 * 60;

        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);

        string desc = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute1, second);
        return desc;
    }

    /// <summary>
    /// 设置安卓方面的显示内容
    /// </summary>
    /// <param name="libao"></param>
    /// <param name="id"></param>
    ///
    private void SetStateOfAndroid(game.UI_jueselibao libao, int id)
    {
        // 获取剩余试用角色时间
        long tryTime = Global.getPlayerDemoTimeSecondInfo(libao.roleId);

        // Three states. While a trial runs, the buy widgets and close button are hidden and the
        // second trial button shows the countdown, from the remaining value divided by 1000. With
        // no trial running but tryCount above 0, only the first trial button shows. Otherwise the
        // normal buy widgets and the close button return.
        if (tryTime > 0)
        {
            // 还在试玩期间时，不能点购买，其他按钮禁用
            libao.m_Text_tejia.visible = false;
            libao.m_lb_tejia.visible = false;
            libao.m_Btn_dakai.visible = false;
            libao.m_Btn_guanbi.visible = false;

            libao.m_Btn_iosMianfei_1.visible = false;
            libao.m_Btn_iosMianfei_2.visible = true;
            libao.m_Btn_iosMianfei_2.m_cooldown.text = TimeFormat((tryTime / 1000f));
        }
        else
        {

            SPlayer player = UserDataManager.GetInstance().GetPlayer(libao.roleId);
            if (player.tryCount > 0)
            {
                libao.m_Btn_iosMianfei_1.visible = true;
                libao.m_Btn_iosMianfei_2.visible = false;

                libao.m_Text_tejia.visible = false;
                libao.m_lb_tejia.visible = false;
                libao.m_Btn_dakai.visible = false;
                libao.m_Btn_guanbi.visible = false;
            }
            else
            {
                libao.m_Btn_iosMianfei_1.visible = false;
                libao.m_Btn_iosMianfei_2.visible = false;

                libao.m_Text_tejia.visible = true;
                libao.m_lb_tejia.visible = true;
                libao.m_Btn_dakai.visible = true;
                // This re-shows the close button that SetupAndroidScatter hid.
                libao.m_Btn_guanbi.visible = true;
            }
        }
    }

    /// <summary>
    /// Runs every frame, but returns early off mobile, during a rebuild, or with no panels.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (!Global.IsIOSPlatform()
            && !Global.IsAndroidPlatform())
        {
            return;
        }

        if (initializeGuard)
            return;

        if (libaos.Count == 0)
            return;
        // 每隔一帧判断一次显示
        for (int i = 0; i < libaos.Count; i++)
        {
            // The remaining trial time is fetched per panel per frame.
            long tryTime = Global.getPlayerDemoTimeSecondInfo(libaos[i].roleId);

            // 如果是ios平台
            if (Global.IsIOSPlatform())
            {
                // 如果有试玩角色的时间，那么就只显示试玩考试状态的按钮
                if (tryTime > 0)
                {
                    // Buttons swap only when the state changes, but the countdown text is
                    // rewritten every frame while a trial runs.
                    if (libaos[i].m_Btn_iosMianfei_1.visible)
                    {
                        libaos[i].m_Btn_iosMianfei_1.visible = false;
                        libaos[i].m_Btn_iosMianfei_2.visible = true;
                    }


                    libaos[i].m_Btn_iosMianfei_2.m_cooldown.text = TimeFormat((tryTime / 1000f));
                }
                else
                {
                    if (libaos[i].m_Btn_iosMianfei_2.visible)
                    {
                        libaos[i].m_Btn_iosMianfei_1.visible = true;
                        libaos[i].m_Btn_iosMianfei_2.visible = false;
                    }

                    // grayed and touchable always change together, and only when the current state
                    // differs.
                    if (Global.CanTryPlayer(libaos[i].roleId))
                    {
                        if (libaos[i].m_Btn_iosMianfei_1.grayed)
                        {
                            libaos[i].m_Btn_iosMianfei_1.grayed = false;
                            libaos[i].m_Btn_iosMianfei_1.touchable = true;
                        }
                    }
                    else if (libaos[i].m_Btn_iosMianfei_1.touchable)
                    {
                        libaos[i].m_Btn_iosMianfei_1.grayed = true;
                        libaos[i].m_Btn_iosMianfei_1.touchable = false;

                    }
                }
            }

            // android平台的特殊退出功能
            if (Global.IsAndroidPlatform())
            {
                // Android applies the full state on every frame, with no change check.
                SetStateOfAndroid(libaos[i], libaos[i].roleId);
            }
        }
    }

    /// <summary>
    /// Plays the trial reward video. Type 1 counts as watched; any other type shows
    /// GoOnVideoPopupBox, whose retry callback calls this method again with the same callback.
    /// </summary>
    public void RunWithAd(FUIEventCallBack callback)
    {
        game.UI_jueselibao libao = callback.data as game.UI_jueselibao;

        // 弹出窗口，询问玩家是否观看试玩视频
        ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.tryPlayer_video, delegate (int type, string desc)
        {
            Debug.Log("------------HelpMe AD:" + type + "|desc:" + desc);

            // 点击人物介绍按钮触发
            Global.trialheroclickmovie1();

            // 观看视频
            if (type == 1)
            {
                // 试玩角色次数-1
                SPlayer player = UserDataManager.GetInstance().GetPlayer(libao.roleId);
                // The role's tryCount is decremented and its trial state recorded before player
                // data is saved.
                player.tryCount--;
                //  设置为已试玩状态
                Global.SetPlayerTryState(libao.roleId, 3, 3);
                UserDataManager.GetInstance().SoleSavePlayer();

                FUIPopupManager.GetInstance().ClosePopup(this);
                // Reuses the same callback, so the same panel's role is started.
                RunWithNotAd(callback);

                // 成功播放视频
                Global.trialherosumovie1();
            }
            else
            {
                Global.GoOnVideoPopupBox(desc, delegate
                {
                    RunWithAd(callback);
                });

                // 无法播放视频
                Global.trialherodemovie1();
            }
        });
    }



    /// <summary>
    /// 观看视频以后，直接出发试玩角色
    /// </summary>
    /// <param name="callback"></param>
    public void RunWithNotAd(FUIEventCallBack callback)
    {
        // Writes the role into the three Constant fields and user.selectHeroId, saves the user,
        // then changes the home role and closes the window.
        game.UI_jueselibao libao = callback.data as game.UI_jueselibao;

        SUser user = UserDataManager.GetInstance().GetUser();
        int roleId = libao.roleId;
        Constant.Select_HeroId = roleId;
        Constant.resultPlayerId = roleId;
        Constant.ResultUITryHeroId = roleId;
        user.selectHeroId = roleId;
        UserDataManager.GetInstance().SoleSaveUser();

        HomeManager.GetInstance().ChangeRole(Constant.Select_HeroId);
        FUIPopupManager.GetInstance().ClosePopup(this);

        // Started on the CoroutineManger singleton, so the delayed start does not depend on this
        // window's GameObject staying active after ClosePopup.
        SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(DelayRun());
    }

    IEnumerator DelayRun()
    {
        yield return new WaitForSeconds(0.5f);
        ResetRunGame();
    }

    /// <summary>
    /// 重置跑酷牛
    /// </summary>
    private void ResetRunGame()
    {
        // Switches to the game interface, sets the sky from the default home's HomeInfoPO when one
        // is found, then enters the game with that home id. A missing HomeInfoPO skips only the
        // sky change.
        Global.ChangeInterface(FUIInterfaceId.Game);
        int homeId = UserDataManager.GetInstance().DefHomeId;
        // 设置背景，因为这里需要修改背景了
        HomeInfoPO homeInfo = PropertyManager.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);

        if (homeInfo != null)
        {
            NotificationCenter.DefaultCenter().PostNotification("change_sky_level", homeInfo.skyBackgoundId);
        }

        GameManager.MenuToGame(homeId);

    }


    /// <summary>
    /// Loads the package, creates the component under GRoot, attaches this behaviour to its
    /// GameObject and binds it through SetWindow before returning it.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        game.UI_haohualibao e = game.UI_haohualibao.CreateInstance();
        GRoot.inst.AddChild(e);

        FUIWindow_haohualibaoVO win = e.displayObject.gameObject.AddComponent<FUIWindow_haohualibaoVO>();
        win.SetWindow(e);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);

        // The cast throws if the component is not a game.UI_haohualibao.
        _fui = (game.UI_haohualibao)window;
    }
}
