using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using @global;

/// <summary>
/// Shared helpers of the screens and the run: platform checks, interface changes and message
/// popups, the constants row, the rules of trial characters, motorbikes, hints and the home
/// chest, and the statistics events.
/// </summary>
public class Global
{
    /// <summary>
    /// Minutes the home chest stays away after it has been opened.
    /// </summary>
    private const long BAOXIANG_CD = 30;
    private const long DAY_MS = 86400000L;

    /// <summary>
    /// Set from the SDK when the screen has a cutout; LoaderManager then leaves out the mask.
    /// </summary>
    public static bool IsCutoutScene;

    /// <summary>
    /// Swipes of the game screen, passed on to the runner.
    /// </summary>
    public static Action<SwipeDirection> gamePushSwipe;

    #region 平台
    public static bool IsIOSPlatform()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public static bool IsAndroidPlatform()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// A notched phone: an iPhone taller than 2:1.
    /// </summary>
    public static bool isLiuHai()
    {
        return IsIOSPlatform() && (float)Screen.height / Screen.width > 2f;
    }

    /// <summary>
    /// A full-screen Android phone taller than 2:1.
    /// </summary>
    public static bool isQuanMian()
    {
        return IsAndroidPlatform() && (float)Screen.height / Screen.width > 2f;
    }

    /// <summary>
    /// This build sells through PayManager: shop, gift packs and paid characters are shown.
    /// </summary>
    public static bool IsPayVersion()
    {
        return true;
    }

    public static bool IsTestModel()
    {
        return false;
    }
    #endregion

    public static ConstantsInfoPO GetConstants()
    {
        return SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConstantsInfoPO>(1);
    }

    /// <summary>
    /// Loading progress in percent, on the cover's bar.
    /// </summary>
    public static void SetProgress(int progress)
    {
        game.UI_CoverUI cover = (game.UI_CoverUI)FUIManager.Instance.GetWindowById<FUIWindow_CoverUIVO>(FUIWindowId.CoverUI).GetFuiWindow();
        cover.m_jindutiao.value = progress;
        cover.m_Text_baifenbi.text = progress + "%";
    }

    #region 界面
    public static void ChangeInterface(FUIInterfaceId id)
    {
        FUIManager.Instance.ChangeInterface(id);
    }

    /// <summary>
    /// Button events of the data (UIBtnEventPO) that no window took; the only one is the back key:
    /// it closes the top popup, pauses a run (not the teaching run, which has no pause button), or, on
    /// a screen with none to go back to, asks whether to quit.
    /// </summary>
    public static void CallCustomEvent(UIBtnEventPO po)
    {
        FUIPopupManager popups = SingletonManagerBase<FUIPopupManager>.GetInstance();
        if (popups.hasAnyPopup)
        {
            popups.CloseTop();
        }
        else if (GameManager.IsRun())
        {
            if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame())
            {
                return;
            }
            popups.ShowPopup(FUIWindowId.GamePauseUI);
            GameManager.GameToPause();
        }
        else if (FUIManager.Instance._lastInterfaceId.Count == 0)
        {
            popups.ShowPopup(FUIWindowId.GameExitUI);
        }
    }

    public static void TextPopupBox(string desc, Action callback = null)
    {
        FUIWindow_GlobalTextPopupMessageVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GlobalTextPopupMessage) as FUIWindow_GlobalTextPopupMessageVO;
        window.SetContent(desc, callback);
    }

    /// <summary>
    /// Offers to try the video again; action runs when the player agrees.
    /// </summary>
    public static void GoOnVideoPopupBox(string desc, Action action = null)
    {
        FUIWindow_Jixuguankan_1VO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Jixuguankan_1) as FUIWindow_Jixuguankan_1VO;
        window.SetContent(desc, action);
    }

    /// <summary>
    /// The FeiFei pack while it is on offer, else the character packs.
    /// </summary>
    public static FUIWindow_haohualibaoVO PopFeiFeiGift(Action handler)
    {
        PlayerGiftManager gifts = SingletonManagerBase<PlayerGiftManager>.GetInstance();
        FUIWindow_haohualibaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
        window.Initialize(gifts.IsShowBuyGift1() ? gifts.GetGift1s() : gifts.GetGifts(), -1);
        window.handler = handler;
        return window;
    }

    /// <summary>
    /// A particle at a position of the UI root.
    /// </summary>
    public static UI_UIShowParticle CreateParticleByUI(EffectId id, Vector2 pos)
    {
        UI_UIShowParticle particle = UI_UIShowParticle.CreateInstance();
        particle.xy = pos;
        particle.ShowParticle(id);
        return particle;
    }

    /// <summary>
    /// A particle at a screen position.
    /// </summary>
    public static UI_UIShowParticle CreateParticleFromUI(EffectId id, Vector3 pos)
    {
        return CreateParticleByUI(id, GRoot.inst.GlobalToLocal(pos));
    }

    public static void AddParentInitial(Transform child, Transform parent)
    {
        child.SetParent(parent);
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
    }
    #endregion

    #region 画质和雾
    /// <summary>
    /// Applies the quality setting: how far terrain objects show, and the fog of the home.
    /// </summary>
    public static void SetGameQuality(int homeId)
    {
        Constant.isHigthQuality = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(SettingType.quality) != 0;
        Constant.hideTerrainObjectDistance = Constant.isHigthQuality ? Constant.HIGH_QUALITY_HIDE_DISTANCE : Constant.LOW_QUALITY_HIDE_DISTANCE;
        RenderSettings.fogStartDistance = Constant.isHigthQuality ? Constant.HIGH_QUALITY_FOG_START : Constant.LOW_QUALITY_FOG_START;
        RenderSettings.fogEndDistance = Constant.isHigthQuality ? Constant.HIGH_QUALITY_FOG_END : Constant.LOW_QUALITY_FOG_END;
        RenderSettings.fogColor = GetFogColor(homeId);
    }

    /// <summary>
    /// Fades the fog to the colour of the home in one second.
    /// </summary>
    public static void ChangeHomeFogAni(int homeId)
    {
        Color from = RenderSettings.fogColor;
        Color to = GetFogColor(homeId);
        DOTween.To(() => 0f, t => RenderSettings.fogColor = Color.Lerp(from, to, t), 1f, 1f);
    }

    private static Color GetFogColor(int homeId)
    {
        List<int> c = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId).fogColor;
        return new Color(c[0] / 255f, c[1] / 255f, c[2] / 255f, 1f);
    }
    #endregion

    #region 试玩角色
    /// <summary>
    /// Milliseconds left of the character's trial, 0 when none runs.
    /// </summary>
    public static long getPlayerDemoTimeSecondInfo(int playerId)
    {
        long left = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId).tryTime - BXDateUtil.CurrentUnixMs();
        return left > 0 ? left : 0;
    }

    /// <summary>
    /// Starts a trial of the given minutes (the iOS or the other figure); the caller saves.
    /// </summary>
    public static void SetPlayerTryState(int playerId, int iosMinute, int androidMinute)
    {
        int minute = IsIOSPlatform() ? iosMinute : androidMinute;
        SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId).tryTime = BXDateUtil.CurrentUnixMs() + minute * 60000L;
    }

    /// <summary>
    /// One character is tried at a time: no other trial may be running.
    /// </summary>
    public static bool CanTryPlayer(int playerId)
    {
        foreach (PlayerInfoPO info in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>().Values)
        {
            if (info.id != playerId && getPlayerDemoTimeSecondInfo(info.id) > 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Locked characters that can be tried now, or null when there are none. 2002, 2003 and 2015
    /// come with the homes, not by trial.
    /// </summary>
    public static List<PlayerInfoPO> GetTryPlayer()
    {
        List<PlayerInfoPO> list = new List<PlayerInfoPO>();
        foreach (PlayerInfoPO info in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>().Values)
        {
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(info.id);
            if (info.enable == 1 && player.isLock && player.tryCount > 0 && info.id != 2002 && info.id != 2003 && info.id != 2015
                && getPlayerDemoTimeSecondInfo(info.id) == 0 && CanTryPlayer(info.id))
            {
                list.Add(info);
            }
        }
        return list.Count > 0 ? list : null;
    }

    /// <summary>
    /// Selects the character chosen for a trial at the end of a run (Constant.Select_TryHeroId);
    /// the one in use is kept as lastHeroId.
    /// </summary>
    public static void SelectTryPlayer()
    {
        if (Constant.Select_TryHeroId == 0)
        {
            return;
        }
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        user.lastHeroId = user.selectHeroId;
        user.selectHeroId = Constant.Select_HeroId = Constant.Select_TryHeroId;
        Constant.Select_TryHeroId = 0;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
    }

    /// <summary>
    /// On Android each character may be tried once a day: the count comes back with the day.
    /// </summary>
    public static void InitAdTryCountAndroid()
    {
        if (!IsAndroidPlatform())
        {
            return;
        }
        foreach (PlayerInfoPO info in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>().Values)
        {
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(info.id);
            if (player.tryStemp < BXDateUtil.CurrentUnixMs())
            {
                player.tryCount = 1;
                player.tryStemp = BXDateUtil.CurrentToday() + DAY_MS;
            }
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
    }
    #endregion

    #region 角色升级
    /// <summary>
    /// Level of a prop of the character: 1 double gold, 2 helmet, 3 magnet, others the plane.
    /// </summary>
    public static int GetPlayerPropLevel(SPlayer player, int type)
    {
        return type == 1 ? player.doubleGoldLv : type == 2 ? player.helmetLv : type == 3 ? player.magnetLv : player.planeLv;
    }

    public static int GetPlayerPropLevelMax(PlayerInfoPO info, int type)
    {
        return type == 1 ? info.maxDoubleLevel : type == 2 ? info.maxHelmetLevel : type == 3 ? info.maxMagnetLevel : info.maxPlaneLevel;
    }

    /// <summary>
    /// Some prop of the selected character can be upgraded now (from the end of the tutorial on).
    /// </summary>
    public static bool IsCurPlayerUpgrade()
    {
        if (!SingletonManagerBase<TeachManager>.GetInstance().IsPlayerUpgradeHint())
        {
            return false;
        }
        int heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(heroId);
        PlayerInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);
        for (int type = 1; type <= 4 && !player.isLock; type++)
        {
            int level = GetPlayerPropLevel(player, type);
            PropValueInfoPO prop = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);
            if (level < GetPlayerPropLevelMax(info, type) && SingletonManagerBase<ConsumeManager>.GetInstance().Consume(prop.consumeIds[level], false, false))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsCurPlayerUpgradeMax()
    {
        int heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(heroId);
        PlayerInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);
        for (int type = 1; type <= 4; type++)
        {
            if (GetPlayerPropLevel(player, type) < GetPlayerPropLevelMax(info, type))
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region 家园
    /// <summary>
    /// Share of the home's buildings built, 0 to 100.
    /// </summary>
    public static double GetHomeProgress(int homeId)
    {
        int count = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntryCount(homeId);
        SHome home = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        int levels = 0;
        for (int typeId = 1; typeId <= count; typeId++)
        {
            levels += SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(home, typeId);
        }
        return count == 0 ? 100 : levels * 100.0 / (count * FUIWindow_HomeUpgradeVO.LEVEL_MAX);
    }

    public static bool IsHomeUpgradeMax()
    {
        return GetHomeProgress(Constant.Select_HomeId) >= 100;
    }

    /// <summary>
    /// The next building of the current home can be paid now.
    /// </summary>
    public static bool IsHomeUpgradeHint()
    {
        int homeId = Constant.Select_HomeId;
        SHome home = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        int count = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntryCount(homeId);
        for (int typeId = 1; typeId <= count && !home.isLock; typeId++)
        {
            int level = SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(home, typeId);
            List<HomeUpgradeInfoPO> entry = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntry(homeId, typeId);
            if (level < entry.Count && SingletonManagerBase<ConsumeManager>.GetInstance().Consume(entry[level].buyConsumeId, false, false))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An egg waits and the egg slot can be started or opened.
    /// </summary>
    public static bool IsTreasureChestHint()
    {
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        return SingletonManagerBase<UserDataManager>.GetInstance().GetEggList().Count > 0
            && (box.normalboxstatus == 1 || box.normalboxStamp <= BXDateUtil.CurrentUnixMs());
    }

    /// <summary>
    /// The chest of the home shows once its cooldown is over, in an unlocked home.
    /// </summary>
    public static bool IsCurrentHomeShowBaoXiang()
    {
        return BXDateUtil.CurrentMs() >= SingletonManagerBase<UserDataManager>.GetInstance().GetUser().baoXiangStamp
            && !SingletonManagerBase<UserDataManager>.GetInstance().GetHome(Constant.Select_HomeId).isLock;
    }

    /// <summary>
    /// The first chest of a day is the free gift; later ones open the shop.
    /// </summary>
    public static bool IsFreeBaoXiang()
    {
        return SingletonManagerBase<UserDataManager>.GetInstance().GetUser().freeBaoXiangDay < BXDateUtil.CurrentToday();
    }

    /// <summary>
    /// The chest has been opened (isFree 1 for the free gift) and goes away for a while.
    /// </summary>
    public static void OpenBaoXiang(int isFree)
    {
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        user.baoXiangStamp = BXDateUtil.CurrentMs() + BAOXIANG_CD * 60000L;
        if (isFree == 1)
        {
            user.freeBaoXiangDay = BXDateUtil.CurrentToday();
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
    }
    #endregion

    #region 付费和摩托
    public static string GetPayInfoDesc(PayInfoPO info)
    {
        return IsIOSPlatform() ? info.costIOSDesc : info.costDesc;
    }

    public static bool HasRemoveAd()
    {
        return SingletonManagerBase<UserDataManager>.GetInstance().GetUser().removeAdStamp > 0;
    }

    /// <summary>
    /// Marks the ads as bought off, from now on.
    /// </summary>
    public static void ResetRemoveAdStamp()
    {
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().removeAdStamp = BXDateUtil.CurrentMs();
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
    }

    /// <summary>
    /// The user owns the selected motorbike.
    /// </summary>
    public static bool IsMotored()
    {
        SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId);
        return motor != null && !motor.isLock;
    }

    /// <summary>
    /// A bought motorbike is owned and selected.
    /// </summary>
    public static void GetedMotor(int motorId)
    {
        SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(motorId).isLock = false;
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId = Constant.Select_MotorId = motorId;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
    }

    /// <summary>
    /// The runner gets on the motorbike: a ride of an owned one is counted down, and a trial is
    /// used up, its motorbike waiting a day for the next.
    /// </summary>
    public static void UserMotor()
    {
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        if (user.motorReaminCount > 0)
        {
            user.motorReaminCount--;
        }
        SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(user.selectMotorId);
        if (user.isMotorShiwan == 1 && motor != null)
        {
            user.isMotorShiwan = 0;
            motor.cooldownStamp = BXDateUtil.CurrentMs() + DAY_MS;
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
    }
    #endregion

    #region 统计
    private static void Count([CallerMemberName] string name = "")
    {
        BXStatisticsManage.Instance.Event(name);
    }

    private static void Count(string name, object value)
    {
        BXStatisticsManage.Instance.Event(name, string.Empty + value);
    }

    public static void StatisticsBuildLv(int level) { Count("StatisticsBuildLv", level); }
    public static void StatisticsBuyRole(int playerId) { Count("StatisticsBuyRole", playerId); }
    public static void StatisticsByBuyRole(int playerId) { Count("StatisticsByBuyRole", playerId); }
    public static void StatisticsByGiftRole(int giftId) { Count("StatisticsByGiftRole", giftId); }
    public static void StatisticsByPifu(int playerId) { Count("StatisticsByPifu", playerId); }
    public static void StatisticsByShop(string payId) { Count("StatisticsByShop", payId); }
    public static void StatisticsGoldNum(int gold) { Count("StatisticsGoldNum", gold); }
    public static void StatisticsUseHero(int playerId) { Count("StatisticsUseHero", playerId); }
    public static void budingsence(int homeId) { Count("budingsence", homeId); }

    public static void StatisticsDiffWhenOver(int homeId, int difficulty)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("home", string.Empty + homeId);
        data.Add("difficulty", string.Empty + difficulty);
        BXStatisticsManage.Instance.Event("StatisticsDiffWhenOver", data);
    }

    public static void StatisticsByZuanshi() { Count(); }
    public static void StatisticsCaoNFH() { Count(); }
    public static void StatisticsInChina() { Count(); }
    public static void StatisticsInSea() { Count(); }
    public static void StatisticsOpenEggCoin() { Count(); }
    public static void StatisticsOpenEggFree() { Count(); }
    public static void StatisticsOpenEggFreeTotal() { Count(); }
    public static void StatisticsOpenEggMo() { Count(); }
    public static void StatisticsOpenEggTotal() { Count(); }
    public static void buygashapon() { Count(); }
    public static void clickbudingvideonum() { Count(); }
    public static void clickbudingvideostopnum() { Count(); }
    public static void clickbudingvideosuccessnum() { Count(); }
    public static void currencyresurgence() { Count(); }
    public static void dailyclickmovie1() { Count(); }
    public static void dailydemovie1() { Count(); }
    public static void dailysumovie1() { Count(); }
    public static void doublegoldclickmovie1() { Count(); }
    public static void doublegolddemovie1() { Count(); }
    public static void getmotoclickmovie() { Count(); }
    public static void getmotodemovie() { Count(); }
    public static void getmotosumovie() { Count(); }
    public static void giftfeifeiuisum() { Count(); }
    public static void gifthaidaouisum() { Count(); }
    public static void giftkonglonguisum() { Count(); }
    public static void giftpetsuinum() { Count(); }
    public static void gifttehuiuisum() { Count(); }
    public static void heroupdemovie() { Count(); }
    public static void heroupnum() { Count(); }
    public static void heroupsumovie() { Count(); }
    public static void loseuigiftshowsum() { Count(); }
    public static void menuclickbuild() { Count(); }
    public static void menuclickgashapon() { Count(); }
    public static void menuclickgift() { Count(); }
    public static void menuclickmotor() { Count(); }
    public static void menuclickshop() { Count(); }
    public static void movieclickeggmachine() { Count(); }
    public static void movieclickeggnum() { Count(); }
    public static void movieclicknum() { Count(); }
    public static void moviedenum() { Count(); }
    public static void movieresurgence() { Count(); }
    public static void moviesunum() { Count(); }
    public static void onekeybuild() { Count(); }
    public static void settlementuisum() { Count(); }
    public static void stopvideoopeneggmachinenum() { Count(); }
    public static void stopvideoopeneggnum() { Count(); }
    public static void trialheroclickmovie1() { Count(); }
    public static void trialherodemovie() { Count(); }
    public static void trialherodemovie1() { Count(); }
    public static void trialheronum() { Count(); }
    public static void trialherosumovie() { Count(); }
    public static void trialherosumovie1() { Count(); }
    public static void videoopeneggmachinenum() { Count(); }
    public static void videoopeneggnum() { Count(); }
    #endregion
}
