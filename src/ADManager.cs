/*
 * Decides whether, when and through which handler the game shows ads. Create builds one AdProperty
 * per ad table row from the saved per-ad records. The "bfu_wwwdata" notification then copies
 * online integer parameters into the master switch, the global cooldown, the per-ad switches and
 * the per-handler weights and daily caps. Requests pass through GetReadyAD or GetReadyAwardAD,
 * which apply the tutorial, switch and cooldown gates and ask BXAds for a ready handler name, an
 * empty string meaning none. PlayVideo and PlayAwardVideo play through that handler and mute audio
 * around playback; a rewarded success advances and saves the cooldowns. Create must run before any
 * lookup, because the property map is empty until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 广告管理
/// </summary>
public class ADManager : SingletonManagerBase<ADManager>
{
    //AD_ALL_SWITCH 广告总开关
    //AD_GLOBAL_CD_TIME 广告间隔时间(这期间无广告开)
    //AD_HERO_UPGRADE_SWITCH 角色升级广告开关
    //AD_HOME_UPGRADE_SWITCH 家园升级广告开关
    //AD_DOUBLE_REWARD_SWITCH 双倍奖励广告开关
    //AD_GAME_REVIVE_SWITCH 角色复活广告开关
    //AD_RESULT_TO_HOME_SWITCH 结算界面关闭广告开关
    //AD_GAME_PAUSE_SWITCH 游戏暂停广告开关
    //AD_FIRST_IN_GAME_SWITCH 首次进入游戏开关
    //AD_IN_RUN_SWITCH 游戏进行中广告开关
    //AD_ANY_GO_HOME_SWITCH 返回主界面
    //AD_INTERSTITIAL_CHANCE 几率
    //AD_CLOSE_HAOHUA_SWITCH 关闭豪华大礼包
    //AD_OPEN_EGG_SWITCH 免费开扭蛋
    public const string AD_ALL_SWITCH = "AD_ALL_SWITCH";
    public const string AD_GLOBAL_CD_TIME = "AD_GLOBAL_CD_TIME";
    public const string AD_HERO_UPGRADE_SWITCH = "AD_HERO_UPGRADE_SWITCH";
    public const string AD_HOME_UPGRADE_SWITCH = "AD_HOME_UPGRADE_SWITCH";
    public const string AD_DOUBLE_REWARD_SWITCH = "AD_DOUBLE_REWARD_SWITCH";
    public const string AD_GAME_REVIVE_SWITCH = "AD_GAME_REVIVE_SWITCH";
    public const string AD_RESULT_TO_HOME_SWITCH = "AD_RESULT_TO_HOME_SWITCH";
    public const string AD_GAME_PAUSE_SWITCH = "AD_GAME_PAUSE_SWITCH";
    public const string AD_FIRST_IN_GAME_SWITCH = "AD_FIRST_IN_GAME_SWITCH";
    public const string AD_IN_RUN_SWITCH = "AD_IN_RUN_SWITCH";
    public const string AD_ANY_GO_HOME_SWITCH = "AD_ANY_GO_HOME_SWITCH";
    public const string AD_INTERSTITIAL_CHANCE = "AD_INTERSTITIAL_CHANCE";
    public const string AD_CLOSE_HAOHUA_SWITCH = "AD_CLOSE_HAOHUA_SWITCH";
    public const string AD_OPEN_EGG_SWITCH = "AD_OPEN_EGG_SWITCH";

    /// <summary>
    /// Keys of online integer parameters read in NotifBfuWWWData; each value becomes the daily play
    /// cap of the handler name in the matching SetADPlayMax call.
    /// </summary>
    public const string AD_VIDEO_COUNT_UNITY = "AD_VIDEO_COUNT_UNITY";//unity每日播放广告量
    public const string AD_VIDEO_COUNT_VUNGLE = "AD_VIDEO_COUNT_VUNGLE";//vungle每日播放广告量
    public const string AD_VIDEO_COUNT_APPLOVIN = "AD_VIDEO_COUNT_APPLOVIN";//applovin日播放广告量
    public const string AD_VIDEO_COUNT_MINTEGRAL = "AD_VIDEO_COUNT_MINTEGRAL";//mintegral每日播放广告量
    public const string AD_VIDEO_COUNT_BUAD = "AD_VIDEO_COUNT_BUAD";//bu每日播放广告量

    public const string AD_COUNT_OPPO = "AD_COUNT_OPPO";//oppo每日播放广告量
    public const string AD_COUNT_PUFAD = "AD_COUNT_PUFAD";//普广每日播放广告量
    public const string AD_COUNT_360AD = "AD_COUNT_360";//360播放广告量上限

    public const string AD_RESULT_TO_HOME_ODDS = "AD_RESULT_TO_HOME_ODDS";//结算到家园弹出广告几率

    /// <summary>
    /// Keys of online weights handed to BXAds.SetHandlerWeight per handler name when the parameters
    /// arrive.
    /// </summary>
    public const string AD_VIDEO_WEIGHT_UNITY = "AD_VIDEO_WEIGHT_UNITY";//unity广告权重
    public const string AD_VIDEO_WEIGHT_VUNGLE = "AD_VIDEO_WEIGHT_VUNGLE";//vungle广告权重
    public const string AD_VIDEO_WEIGHT_APPLOVIN = "AD_VIDEO_WEIGHT_APPLOVIN";//applovin广告权重
    public const string AD_VIDEO_WEIGHT_MINTEGRAL = "AD_VIDEO_WEIGHT_MINTEGRAL";//mintegral广告权重
    public const string AD_VIDEO_WEIGHT_BUAD = "AD_VIDEO_WEIGHT_BUAD";//bu广告权重

    /// <summary>
    /// Both values are read in IsInsertionAdTime as seconds; a value of -1 falls back to 120 for
    /// the regular gap and 15 for the first one.
    /// </summary>
    public const string BASICS_INSET_TIME = "BASICS_INSET_TIME";//插屏广告拒盖时间
    public const string FIST_INSET_TIME = "FIST_INSET_TIME";//首次插屏广告拒盖时间

    /// <summary>
    /// The numeric values are the keys of _adPropertys and the row ids passed to GetPrototypeValue
    /// in GetADParam, so each must equal an id in the ad table. GetADProperty returns null for an
    /// id without a row, so any id that goes through the per-ad gates needs one.
    /// </summary>
    public enum ADID
    {
        hero_upgrade = 1,
        home_upgrade = 2,
        double_reward = 3,
        game_revive = 4,

        run_in_game = 5,
        first_to_home = 6,
        game_pause = 7,
        any_go_home = 8,
        close_haohua_gift = 9,
        free_open_egg = 10,
        result_to_home = 100,
        tryPlayer_android_video = 102, //试玩安卓
        tryPlayer_Result_video = 103, //试玩奖励界面
        getGold_Result_video = 104,//金币奖励
        home_gift_video = 105,
        egg_video = 106, //开蛋
        build_video = 107,  //扩建
        banner = 11,
        gameToPause_interstitial = 12,//游戏-》暂停
        homeToMain_interstitial = 13,//家圆-》主界面
        shopToMain_interstitial = 14,
        eggToMain_interstitial = 15,
        helpToResult_interstitial = 16,//帮助-》结算
        tryPlayer_video = 17,//试玩-》跳转
        upgradeSkill_video = 18, //技能桥界面升级技能
        oneBuy_video = 19,//礼包界面免费购买
        eggMachineCD_video = 20,//扭蛋
        eggCD_video = 21,//宝箱
        splashAd = 101, //启动页广告
    }

    /// <summary>
    /// Create fills this by casting the table's integer adType, so the numbers must match the
    /// table.
    /// </summary>
    public enum ADType
    {
        Video = 1,//视频
        Banner = 2,//横幅view
    }

    /// <summary>
    /// Loaded under GLOBAL_ADPROPERTY. Its cdTime is an absolute millisecond time; IsAdAllOpen
    /// refuses non-forced requests before it, and PlayAwardVideo pushes it forward after each
    /// rewarded success.
    /// </summary>
    SAD _globalSAD = null;//所有ad公用次数
    bool _isAllSwitch = false;//广告总开关
    /// <summary>
    /// In minutes. While it is -1, PlayAwardVideo uses the row's addGlobalCdTime instead, so the
    /// table value applies until online parameters set another number.
    /// </summary>
    int _global_cd_interval = -1;//公共cd时间间隔,-1为表中配置值
    Dictionary<int, AdProperty> _adPropertys = new Dictionary<int, AdProperty>();
    /// <summary>
    /// Record key for the shared cooldown; it is not any ADID value, so it does not share a saved
    /// record with a single ad.
    /// </summary>
    public const int GLOBAL_ADPROPERTY = 10001;

    /// <summary>
    /// Replaced by the AD_INTERSTITIAL_CHANCE parameter each time online parameters arrive.
    /// </summary>
    int adAnyGoHomeChance = 60;//返回主界面出现插屏广告概率
    /// <summary>
    /// Percentage default of 100 until NotifBfuWWWData overwrites it; other code reads it through
    /// ResultToHomeAdOdds.
    /// </summary>
    int _resultToHomeAdOdds = 100; //结算返回主界面出现广告几率
    public int ResultToHomeAdOdds { get { return _resultToHomeAdOdds; } } 

    protected override void Awake()
    {
        base.Awake();
        // Both observers are tied to this instance; "23003" routes to CloseInterstitialAd, which
        // restarts the interstitial interval.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBfuWWWData, "bfu_wwwdata");
        NotificationCenter.DefaultCenter().AddObserver(this, CloseInterstitialAd, "23003");//关闭插屏广告

    }

    /**
     * 创建
     * */
    public void Create()
    {
        //初始化
        IDictionary prototypeDic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<ADInfoPO>();
        // Every row starts with isOpen true until online switches arrive. Dictionary.Add throws on
        // a duplicate key, so Create may run only once per instance.
        foreach (ADInfoPO info in prototypeDic.Values)
        {
            SAD sad = SingletonManagerBase<UserDataManager>.GetInstance().GetAD(info.id);
            AdProperty p = new AdProperty();
            p.id = info.id;
            p.isOpen = true;
            p.sad = sad;
            // Ordered cooldown list in minutes; PlayAwardVideo steps through it with sad.cdIndex.
            p.cdTimeMinute = info.cdTimes;
            p.adType = (ADType)info.adType;
            p.inf = info;
            _adPropertys.Add(info.id, p);
        }

        _globalSAD = SingletonManagerBase<UserDataManager>.GetInstance().GetAD(GLOBAL_ADPROPERTY);

        // Runs straight after loading so a day change since the last save resets cooldowns and
        // play counts before the first request.
        RefreshAd();
    }
    /// <summary>
    /// 刷新广告状态
    /// </summary>
    public void RefreshAd()
    {
        // Only on a new day: the shared cooldown, every ad's cdIndex and cdTime, and each
        // handler's play count go back to zero, and the reset is saved.
        if (GameManager.isNextDate)//日期发生了变化
        {
            Debug.Log("new Day RefreshAd");
            this._globalSAD.cdTime = 0;
            foreach (var item in _adPropertys.Values)
            {
                // Resetting cdIndex to zero restarts each ad's cooldown schedule at its first
                // entry.
                SingletonManagerBase<UserDataManager>.GetInstance().GetAD(item.id).cdIndex = 0;
                SingletonManagerBase<UserDataManager>.GetInstance().GetAD(item.id).cdTime = 0;
            }

            int day = 0;
            BXAds.Instance.SetAdPlayCount("Unity", day);
            BXAds.Instance.SetAdPlayCount("Vungle", day);
            BXAds.Instance.SetAdPlayCount("Applovin", day);
            BXAds.Instance.SetAdPlayCount("Mintegral", day);
            BXAds.Instance.SetAdPlayCount("BUAd", day);

            BXAds.Instance.SetAdPlayCount("bxOppoAd", 0);
            BXAds.Instance.SetAdPlayCount("bxTeldanexAd", 0);
            BXAds.Instance.SetAdPlayCount("bxqihooAd", 0);

            BXAds.Instance.SetAdPlayCount("bxVivoAd", 0);
            BXAds.Instance.SetAdPlayCount("bx4399Ad", 0);
            BXAds.Instance.SetAdPlayCount("bxToutiaoAd", 0);


            // Saving here keeps the reset if the game closes before the next rewarded success.
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveAd();
        }
    }

    /// <summary>
    /// 广告参数改变时通知
    /// </summary>
    /// <param name="notif"></param>
    private void NotifBfuWWWData(Notification notif)
    {
        // Only the value 1 turns the master switch on; any other value leaves every ad refused by
        // IsAdAllOpen.
        int swtichValue = BXSDK.GetOLIntParameter(AD_ALL_SWITCH);
        _isAllSwitch = (swtichValue == 1);
        Debug.Log("广告总开关:" + _isAllSwitch);

        _global_cd_interval = BXSDK.GetOLIntParameter(AD_GLOBAL_CD_TIME);
        Debug.Log("公共广告CD:" + _global_cd_interval + "分钟");

        _resultToHomeAdOdds = BXSDK.GetOLIntParameter(AD_RESULT_TO_HOME_ODDS);//结算到家园弹出广告几率
        Debug.Log("结算到家园弹出广告几率:" + _resultToHomeAdOdds + "");

        // Each weight is read and handed on in turn, so a handler keeps whatever weight BXAds
        // already had only if this method never runs.
        int weight = BXSDK.GetOLIntParameter(AD_VIDEO_WEIGHT_UNITY);//广告权重
        BXAds.Instance.SetHandlerWeight("Unity", weight);
        weight = BXSDK.GetOLIntParameter(AD_VIDEO_WEIGHT_VUNGLE);//广告权重
        BXAds.Instance.SetHandlerWeight("Vungle", weight);
        weight = BXSDK.GetOLIntParameter(AD_VIDEO_WEIGHT_APPLOVIN);//广告权重
        BXAds.Instance.SetHandlerWeight("Applovin", weight);
        weight = BXSDK.GetOLIntParameter(AD_VIDEO_WEIGHT_MINTEGRAL);//广告权重
        BXAds.Instance.SetHandlerWeight("Mintegral", weight);
        weight = BXSDK.GetOLIntParameter(AD_VIDEO_WEIGHT_BUAD);//广告权重
        BXAds.Instance.SetHandlerWeight("BUAd", weight);

        int count = BXSDK.GetOLIntParameter(AD_VIDEO_COUNT_UNITY);//unity每日播放广告量
        BXAds.Instance.SetADPlayMax("Unity", count);
        count = BXSDK.GetOLIntParameter(AD_VIDEO_COUNT_VUNGLE);
        BXAds.Instance.SetADPlayMax("Vungle", count);
        count = BXSDK.GetOLIntParameter(AD_VIDEO_COUNT_APPLOVIN);
        BXAds.Instance.SetADPlayMax("Applovin", count);
        count = BXSDK.GetOLIntParameter(AD_VIDEO_COUNT_MINTEGRAL);
        BXAds.Instance.SetADPlayMax("Mintegral", count);
        count = BXSDK.GetOLIntParameter(AD_VIDEO_COUNT_BUAD);
        BXAds.Instance.SetADPlayMax("BUAd", count);

        count = BXSDK.GetOLIntParameter(AD_COUNT_OPPO);//oppo每日播放广告量
        BXAds.Instance.SetADPlayMax("bxOppoAd", count);
        count = BXSDK.GetOLIntParameter(AD_COUNT_PUFAD);//普广每日播放广告量
        BXAds.Instance.SetADPlayMax("bxTeldanexAd", count);
        count = BXSDK.GetOLIntParameter(AD_COUNT_360AD);//360播放广告量上限
        BXAds.Instance.SetADPlayMax("bxqihooAd", count);
        //vivo，4399，头条
        count = BXSDK.GetOLIntParameter(AD_COUNT_PUFAD);//vivo播放广告量上限
        BXAds.Instance.SetADPlayMax("bxVivoAd", count);
        BXAds.Instance.SetADPlayMax("bx4399Ad", count);
        BXAds.Instance.SetADPlayMax("bxToutiaoAd", count);

        // The per-ad switches follow one pattern: 1 opens the ad, any other value closes it.
        // GetADProperty returns null when the table has no row for that id.
        swtichValue = BXSDK.GetOLIntParameter(AD_HERO_UPGRADE_SWITCH);
        AdProperty ap = GetADProperty(ADID.hero_upgrade);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("角色升级广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_HOME_UPGRADE_SWITCH);
        ap = GetADProperty(ADID.home_upgrade);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("家园升级广告开关:" + ap.isOpen);


        swtichValue = BXSDK.GetOLIntParameter(AD_DOUBLE_REWARD_SWITCH);
        ap = GetADProperty(ADID.double_reward);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("双倍奖励广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_GAME_REVIVE_SWITCH);
        ap = GetADProperty(ADID.game_revive);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("角色复活广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_RESULT_TO_HOME_SWITCH);
        ap = GetADProperty(ADID.result_to_home);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("结算界面关闭广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_FIRST_IN_GAME_SWITCH);
        ap = GetADProperty(ADID.first_to_home);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("首次进入游戏开平广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_GAME_PAUSE_SWITCH);
        ap = GetADProperty(ADID.game_pause);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("暂停游戏广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_IN_RUN_SWITCH);
        ap = GetADProperty(ADID.run_in_game);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("游戏进行中广告开关:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_ANY_GO_HOME_SWITCH);
        ap = GetADProperty(ADID.any_go_home);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("返回主界面:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_CLOSE_HAOHUA_SWITCH);
        ap = GetADProperty(ADID.close_haohua_gift);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("关闭豪华大礼包:" + ap.isOpen);

        swtichValue = BXSDK.GetOLIntParameter(AD_OPEN_EGG_SWITCH);
        ap = GetADProperty(ADID.free_open_egg);
        ap.isOpen = (swtichValue == 1);
        Debug.Log("免费开扭蛋:" + ap.isOpen);

        // These six ids are opened unconditionally, whatever the online parameters say.
        ap = GetADProperty(ADID.tryPlayer_android_video);
        ap.isOpen = true;
        Debug.Log("角色试玩广告开关:" + ap.isOpen);
        ap = GetADProperty(ADID.tryPlayer_Result_video);
        ap.isOpen = true;
        Debug.Log("角色试玩广告开关:" + ap.isOpen);
        ap = GetADProperty(ADID.getGold_Result_video);
        ap.isOpen = true;
        Debug.Log("金币多倍开关:" + ap.isOpen);
        ap = GetADProperty(ADID.home_gift_video);
        ap.isOpen = true;
        Debug.Log("免费礼包开关:" + ap.isOpen);
        ap = GetADProperty(ADID.egg_video);
        ap.isOpen = true;
        Debug.Log("开蛋礼包开关:" + ap.isOpen);
        ap = GetADProperty(ADID.build_video);
        ap.isOpen = true;
        Debug.Log("建造礼包开关:" + ap.isOpen);

        adAnyGoHomeChance = BXSDK.GetOLIntParameter(AD_INTERSTITIAL_CHANCE);
    }

    //检查广告开关CD
    bool IsAdAllOpen(bool isForce = false)
    {
        // Order of checks: master switch, shared cooldown, network, then the handlers' play cap.
        // isForce skips only the cooldown and the cap. For example, with cdTime equal to now plus
        // 30000 ms the difference is 30000, isCdr is false and a non-forced call returns false;
        // after a day reset cdTime is 0, the difference is negative and the check passes.
        if (!_isAllSwitch)
        {
            Debug.Log("广告未开启");
            return false;
        }

        bool isCdr = (_globalSAD.cdTime - BXDateUtil.CurrentMs() > 0) ? false : true;
        if (!isForce && !isCdr)//CD未完成
        {
            Debug.Log("广告总CD未完成:" + (_globalSAD.cdTime - BXDateUtil.CurrentMs()) + "|" + _globalSAD.cdTime + "|" + BXDateUtil.CurrentMs());
            return false;
        }

        // The network check applies even when forced.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("无网络");
            return false;
        }

        if (!isForce && BXAds.Instance.IsVideoCountMax())//检查广告是否用完
        {
            Debug.Log("广告次数用完");
            return false;
        }

        return true;
    }

    AdProperty GetADProperty(ADID id)
    {
        int adId = (int)id;
        AdProperty p = null;
        // TryGetValue leaves p null for an unknown id, and that null is what is returned.
        _adPropertys.TryGetValue(adId, out p);
        return p;
    }

    public void IsAwardADReady(ADID id, Action<bool> action)
    {
        // The callback can run straight away when a gate in GetReadyAwardAD fails, or later once
        // BXAds answers; either way action receives exactly one bool.
        GetReadyAwardAD(id, (string handlerName) =>
        {
            // Rewarded readiness is reported false whenever the TeldanexAdManagr check fails, even
            // if a handler is ready.
            if (!TeldanexAdManagr.IsTeldanexAwardAD())
            {
                action.Invoke(false);
                return;
            }
            // An empty handler name means no ad passed the gates or none is loaded.
            if (handlerName.Equals(string.Empty))
            {
                action.Invoke(false);
                return;
            }
            else
            {
                action.Invoke(true);
            }
        });
    }

    /// <summary>
    /// 准备好一个ad
    /// </summary>
    /// <param name="id">ad</param>
    /// <param name="action">handlerName</param>
    public void GetReadyAD(ADID id, Action<string> action)
    {
        // Non-rewarded readiness: IsAdAllOpen is called forced, so the shared cooldown and play
        // cap are ignored, and no per-ad cooldown is checked. Each refusal sends string.Empty to
        // action. It passes true to BXAds.GetReadyAD, where GetReadyAwardAD passes false.
        if (TeachManager.IsTeach())
        {
            Debug.Log("teach Not ad " + id);
            action(string.Empty);
            return;
        }

        if (!this.IsAdAllOpen(true))
        {
            Debug.Log("IsAdAllOpen " + id);
            action(string.Empty);
            return;
        }

        AdProperty p = this.GetADProperty(id);
        if (!p.isOpen)
        {
            Debug.Log("AdProperty " + id);
            action(string.Empty);
            return;
        }

        BXAds.Instance.GetReadyAD(action, true, GetADParam(id));
    }

    public void HideBanner()
    {
        BXAds.Instance.DestroyBanner();
    }

    /// <summary>
    /// 播放一个video
    /// </summary>
    /// <param name="action">1:成功，-1失败</param>
    /// lua
    public void PlayVideo(ADID id, Action<int, string> action)
    {
        // On iOS the splash, banner and five interstitial ids go straight to a chosen handler and
        // return; all other ids, and all ids on other platforms, take the GetReadyAD path further
        // down. The early returns for removed ads or the tutorial never invoke action.
        if (Global.IsIOSPlatform())
        {
            if (id == ADID.splashAd)
            {
                if (Global.HasRemoveAd())
                {
                    return;
                }
                BXAds.Instance.PlayBannerOrInterstitial("BUAd", GetADParam(id));
                return;
            }
            if (id == ADID.banner)
            {
                if (Global.HasRemoveAd())
                {
                    return;
                }

                if (TeachManager.IsTeach())
                {
                    Debug.Log("teach Not ad " + id);
                    return;
                }

                // The current banner is removed before another is requested, and action is
                // registered as the result callback before playback starts.
                HideBanner();
                BXAds.Instance.setResultAction(action);

                // A positive rate r becomes the weight 100 - r, while 0 stays 0 and leaves that
                // handler out. For example, rates 30, 0 and 80 give weights 70, 0 and 20, a total
                // of 90 and a draw from 0 to 89: 0–69 picks index 0 and 70–89 picks index 2. If
                // all three rates are 0 the index is -1 and no banner is requested.
                int admobRate = BXSDK.GetOLIntParameter("BANNER_ADMOB");
                int applovinRate = BXSDK.GetOLIntParameter("BANNER_APPLOVIN");
                int buRate = BXSDK.GetOLIntParameter("BANNER_BUAD");
                if (admobRate > 0) admobRate = 100 - admobRate;
                if (applovinRate > 0) applovinRate = 100 - applovinRate;
                if (buRate > 0) buRate = 100 - buRate;
                List<int> bannerlist = new List<int>() { admobRate, applovinRate, buRate };
                int banneridx = GetRandomWeightIndex(bannerlist);
                if (banneridx == 0)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("AdMob", GetADParam(id));
                }
                else if (banneridx == 1)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("Applovin", GetADParam(id));
                }
                else if (banneridx == 2)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("BUAd", GetADParam(id));
                }
                return;
            }

            if (id == ADID.eggToMain_interstitial ||
                id == ADID.gameToPause_interstitial ||
                id == ADID.helpToResult_interstitial ||
                id == ADID.homeToMain_interstitial ||
                id == ADID.shopToMain_interstitial)
            {
                if (Global.HasRemoveAd())
                {
                    return;
                }

                if (TeachManager.IsTeach())
                {
                    Debug.Log("teach Not ad " + id);
                    return;
                }

                // Audio is muted before playback; the result callbacks below restore it. After the
                // pause interstitial the banner is requested again through PlayVideo, which takes
                // the iOS banner branch.
                PlayAdStartOffSound();
                if (id == ADID.gameToPause_interstitial)
                {
                    BXAds.Instance.setResultAction((int type, string desc) =>
                    {
                        PlayAdEndOnSound();
                        PlayVideo(ADID.banner, (int a, string b) => { });
                    });
                }
                else
                {
                    BXAds.Instance.setResultAction((int type, string desc) =>
                    {
                        PlayAdEndOnSound();
                    });
                }

                // Same rate-to-weight conversion as the banner branch, from separate parameters.
                int admobRate = BXSDK.GetOLIntParameter("INTERSTITIAL_ADMOB");
                int applovinRate = BXSDK.GetOLIntParameter("INTERSTITIAL_APPLOVIN");
                int buRate = BXSDK.GetOLIntParameter("INTERSTITIAL_BUAD");
                if (admobRate > 0) admobRate = 100 - admobRate;
                if (applovinRate > 0) applovinRate = 100 - applovinRate;
                if (buRate > 0) buRate = 100 - buRate;
                List<int> list = new List<int>() { admobRate, applovinRate, buRate };
                int idx = GetRandomWeightIndex(list);
                if (idx == 0)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("AdMob", GetADParam(id));
                }
                else if (idx == 1)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("Applovin", GetADParam(id));
                }
                else if (idx == 2)
                {
                    BXAds.Instance.PlayBannerOrInterstitial("BUAd", GetADParam(id));
                }
                return;
            }
        }

        // The general path: GetReadyAD picks a handler, and only a non-empty name leads to
        // playback.
        GetReadyAD(id, (string handlerName) =>
        {
            string playHandlerName = handlerName;
            Debug.Log("PlayerAwardVideo:" + handlerName);
            if (handlerName.Equals(string.Empty))
            {
                // Result code 0 tells the caller no ad was ready, which is separate from the codes
                // the handler returns.
                action(0, "没有准备好的广告");
                return;
            }

            // Muting happens only once a handler is found, so a failed lookup never leaves audio
            // off.
            PlayAdStartOffSound();
            BXAds.Instance.PlayVideo(playHandlerName, (int type, string desc) =>
            {
                PlayAdEndOnSound();
                action(type, desc);
                // The statistics event is sent after the caller's action, with the same result
                // code and description.
                BXStatisticsManage.Instance.PlayAdEvent((int)id, type, desc);
            }, GetADParam(id));
        });
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void ShowInsertionAd(bool force = false)
    {
        // Nothing is shown during the tutorial. force skips the interval check and does not start
        // the 3-second timer, so a forced show restarts the interval only if the close
        // notification arrives.
        if (TeachManager.IsTeach())
        {
            return;
        }
        if (!force && !IsInsertionAdTime())
        {
            return;
        }
        if (!force)
        {
            // The coroutine calls CloseInterstitialAd after 3 seconds, so the next non-forced show
            // is measured from then even without a close notification.
            StartCoroutine(RemoveInsertionDelayTime());
        }
        TeldanexAdManagr.GetInstance().ShowInterstitialAd(string.Empty);
    }

    /// <summary>
    /// 插屏广告 3秒 禁操作
    /// </summary>
    /// <returns></returns>
    IEnumerator RemoveInsertionDelayTime()
    {
        // WaitForSeconds uses scaled time, so a time scale of zero holds this coroutine back.
        yield return new WaitForSeconds(3f);
        CloseInterstitialAd(null);
    }

    /// <summary>
    /// Zero means the interval clock has not started; the first IsInsertionAdTime call stamps the
    /// current time, so even the first interstitial waits the first-show gap from that moment.
    /// </summary>
    long _lastInterstitialAdTime = 0;
    // 是否第一次展示插屏广告
    bool _isFirstShowInterstitialAd = true;
    // 判断插屏广告展示时间
    bool IsInsertionAdTime()
    {
        if (_lastInterstitialAdTime == 0)
        {
            _lastInterstitialAdTime = BXDateUtil.CurrentMs();
        }
        int ad_cd = BXSDK.GetOLIntParameter(BASICS_INSET_TIME);
        if (ad_cd == -1) { ad_cd = 120; }
        int ad_first_cd = BXSDK.GetOLIntParameter(FIST_INSET_TIME);
        if (ad_first_cd == -1) { ad_first_cd = 15; }
        // For example, on the first show with FIST_INSET_TIME at -1 the gap is 15 × 1000 = 15000
        // ms, and more than that must pass since the stamp; after a close, a BASICS_INSET_TIME of
        // -1 gives 120000 ms.
        long ad_final_cd = 1000 * (_isFirstShowInterstitialAd ? ad_first_cd : ad_cd);
        if (BXDateUtil.CurrentMs() - _lastInterstitialAdTime > ad_final_cd)
        {
            return true;
        }
        return false;
    }

    // 关闭插屏广告
    void CloseInterstitialAd(Notification notif)
    {
        // Restarting the clock and clearing the first-show flag puts every later show on the
        // regular gap.
        _lastInterstitialAdTime = BXDateUtil.CurrentMs();
        _isFirstShowInterstitialAd = false;
    }

    string GetADParam(ADID id)
    {
        // The ad's table row is serialized to JSON with LitJson and passed to BXAds as the ad
        // parameter string.
        ADInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ADInfoPO>((int)id);
        string param = LitJson.JsonMapper.ToJson(info);
        return param;
    }

    /// <summary>
    /// 准备好一个ad
    /// </summary>
    /// <param name="id">ad</param>
    /// <param name="action">handlerName</param>
    public void GetReadyAwardAD(ADID id, Action<string> action)
    {
        // Rewarded readiness. The four try-play and gold ids skip every gate except the tutorial.
        // All other ids must pass the master switch (with the shared cooldown and play cap), their
        // own switch and their own cooldown. For example, sad.cdTime of now plus 60000 ms gives a
        // positive difference, so the ad is refused for the next minute.
        if (TeachManager.IsTeach()) 
        {
            Debug.Log("teach Not ad "+id);
            action(string.Empty);
            return;
        }

        if (id != ADID.tryPlayer_video 
            && id != ADID.tryPlayer_android_video 
            && id != ADID.tryPlayer_Result_video 
            && id != ADID.getGold_Result_video)
        {
            if (!this.IsAdAllOpen())//总开关判断
            {
                action(string.Empty);
                return;
            }

            AdProperty p = this.GetADProperty(id);
            if (!p.isOpen)
            {
                action(string.Empty);
                return;
            }

            bool isCdr = (p.sad.cdTime - BXDateUtil.CurrentMs() > 0) ? false : true;
            Debug.Log("蛋 时间 " + (p.sad.cdTime - BXDateUtil.CurrentMs()));
            if (!isCdr)//CD判断，回来
            {
                Debug.Log("当前广告:" + id + "时间未到|" + (p.sad.cdTime - BXDateUtil.CurrentMs()));
                action(string.Empty);
                return;
            }
        }

       
        // Reached only when the gates above pass or are skipped for the four exempt ids.
        BXAds.Instance.GetReadyAD(action, false, GetADParam(id));
    }


    /// <summary>
    /// Records whether PlayAdStartOffSound muted the audio, so PlayAdEndOnSound only turns back on
    /// what it turned off; if music was already off, neither changes anything.
    /// </summary>
    bool isChangeBGMOn = false;
    /// <summary>
    /// 播放一个可以   1  播放
    /// </summary>
    /// <param name="action">1:成功，-1失败</param>
    /// lua
    public void PlayAwardVideo(ADID id, Action<int, string> action)   //播放带广告奖励的广告
    {
        // The click counter is called before readiness is known, so it also counts attempts that
        // find no ad.
        Global.movieclicknum();//可奖励的广告
        GetReadyAwardAD(id, (string handlerName) =>
        {
            string playHandlerName = handlerName;
            Debug.Log("PlayerAwardVideo:" + handlerName);
            if (handlerName.Equals(string.Empty))
            {
                action(0, "没有准备好的广告");
                return;
            }
            PlayAdStartOffSound();
            BXAds.Instance.PlayAwardVideo(playHandlerName, (int type, string desc) =>
            {
                PlayAdEndOnSound();
                Debug.Log("PlayerAwardVideo_1:");
                // Only result 1 advances cooldowns. The per-ad gap comes from cdTimeMinute at
                // sad.cdIndex, which then increases; past the end the last entry is reused. With
                // [5, 10, 30], successive successes wait 5, 10, 30, 30… minutes. The list must be
                // non-empty, because Count - 1 is read first.
                if (type == 1)//奖励广告
                {
                    AdProperty p = GetADProperty(id);
                    int min = p.cdTimeMinute[p.cdTimeMinute.Count - 1];
                    if (p.sad.cdIndex < p.cdTimeMinute.Count)
                    {
                        min = p.cdTimeMinute[p.sad.cdIndex];
                        p.sad.cdIndex++;
                    }
                    // 60000L makes the product a long, so large minute values do not overflow int
                    // arithmetic.
                    p.sad.cdTime = BXDateUtil.CurrentMs() + min * 60000L;
                    //同时设置公共cd
                    min = _global_cd_interval;
                    // The shared cooldown uses the online value, or the row's addGlobalCdTime when
                    // that value is -1.
                    if (_global_cd_interval == -1)
                    {
                        min = p.inf.addGlobalCdTime;
                    }
                    _globalSAD.cdTime = BXDateUtil.CurrentMs() + min * 60000L;

                    // The new cooldowns are saved at once so they survive a restart.
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveAd();
                    Global.moviesunum();//广告播放成功
                }
                else
                {
                    Global.moviedenum();//广告播放失败
                }
                action(type, desc);

                BXStatisticsManage.Instance.PlayAdEvent((int)id, type, desc);
            }, GetADParam(id));
        });
    }

    /// <summary>
    /// 试玩，带cd的检查
    /// id 广告类型
    /// action 回调
    /// </summary>
    public void CheckTryPlayerAd(ADID id, Action<string> action)
    {
        // No tutorial, switch or cooldown gate is applied; BXAds is asked directly with the
        // non-rewarded flag.
        BXAds.Instance.GetReadyAD(action, true, GetADParam(id));
    }


    /// <summary>
    /// Plays a rewarded video through CheckTryPlayerAd without reading or advancing any cooldown,
    /// and passes an empty parameter string instead of the table row.
    /// </summary>
    public void ShowNoCdrAd(ADID id, Action<int, string> handler)
    {
        CheckTryPlayerAd(id, (string handlerName) =>
        {
            string playHandlerName = handlerName;
            Debug.Log("PlayerAwardVideo:" + handlerName);
            if (handlerName.Equals(string.Empty))
            {
                handler(0, "没有准备好的广告");
                return;
            }

            PlayAdStartOffSound();
            BXAds.Instance.PlayAwardVideo(playHandlerName, (int type, string desc) =>
            {
                PlayAdEndOnSound();
                Debug.Log("PlayerAwardVideo:");
                handler(type, desc);
                BXStatisticsManage.Instance.PlayAdEvent((int)id, type, desc);
            }, string.Empty);
        });
    }


    public void PlayAdStartOffSound()
    {
        // Only music being on triggers muting; sound effects are switched off with it and restored
        // together in PlayAdEndOnSound.
        if (Constant.IsBGMOn)
        {
            isChangeBGMOn = true;
            Constant.IsBGMOn = false;
            Constant.IsSoundOn = false;
            NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
        }
    }

    public void PlayAdEndOnSound()
    {
        // Restores audio only if the matching start call muted it, then clears the flag so a
        // second call does nothing.
        if (isChangeBGMOn)
        {
            isChangeBGMOn = false;
            Constant.IsBGMOn = true;
            Constant.IsSoundOn = true;
            NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
        }

    }

    /// <summary>
    /// Picks an index with probability proportional to its weight. It returns -1 when the total is
    /// zero or less. UnityEngine.Random.Range with int bounds excludes the maximum, so the draw
    /// lies in 0..total-1. For example, weights 70, 0, 20 make index 0 cover 0–69 and index 2 cover
    /// 70–89.
    /// </summary>
    public static int GetRandomWeightIndex(List<int> list)
    {
        int weightCount = 0;
        for (int i = 0; i < list.Count; i++)
        {
            weightCount += list[i];
        }

        if (weightCount <= 0)
        {
            return -1;
        }
        int randomWeight = UnityEngine.Random.Range(0, weightCount);

        int sum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (randomWeight >= sum && randomWeight < sum + list[i])
            {
                return i;
            }
            sum += list[i];
        }
        return -1;
    }

    /// <summary>
    /// Per-ad state built in Create: isOpen is set from online switches, sad carries the saved
    /// cdTime expiry and cdIndex position, and inf is the table row that supplies addGlobalCdTime.
    /// </summary>
    class AdProperty
    {
        public bool isOpen = false;
        public int id;
        public SAD sad = null;//上次观看时间
        public List<int> cdTimeMinute = null;//冷却时间
        public ADType adType;
        public ADInfoPO inf = null;
    }
}
