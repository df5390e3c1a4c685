/*
 * Drives banner, interstitial and video ads through whichever ad plugin the game config enables.
 * Each banner and interstitial call first passes a gate: the customNotAd override, the online ad
 * switch, then a per-format "true" flag in the game config. Video calls are sent without that
 * gate. CallAndroidMethod forwards a method name plus JSON parameters to the first plugin found in
 * a fixed order. Ad results come back through the "1002" notification, which invokes and then
 * clears the single pending video callback. Banner parameters are also kept on a stack, so the
 * previous banner can be restored after one is removed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class BannerParams
{
    /// <summary>
    /// These are serialized to JSON for the plugin as they stand, so the field names, including
    /// heigh, make up the plugin's parameter keys.
    /// </summary>
    public string id, location, width, heigh;
    public bool show;

    public BannerParams(string id,string location,string width,string heigh)
    {
        this.id = id;
        this.location = location;
        this.width = width;
        this.heigh = heigh;
    }
}

public class TeldanexAdManagr
{
    /// <summary>
    /// When set, all three ad gates below return false, whatever the online or config values are.
    /// </summary>
    public static bool customNotAd = false;
    public static string OL_AD_OPEN = "TELDANEX_AD_OPEN";
    private Action<int, string> callback;

    /// <summary>
    /// Created eagerly, so the "1002" observer is registered once, when the class is first used.
    /// </summary>
    private static TeldanexAdManagr instance = new TeldanexAdManagr();
    private List<BannerParams> _lastBannerParam = new List<BannerParams>();

    private TeldanexAdManagr()
    {
        BXSDKTools.AddObserver(this, new NotificationCenter.NotificationHandler(NotifAdShowResult), "1002");
    }

    public static TeldanexAdManagr GetInstance()
    {
        return instance;
    }

    public static bool IsUseBanner()
    {
        if(customNotAd)
        {
            return false;
        }

		// The online ad switch must be exactly SWITCH_ON; any other value, including SWITCH_OFF,
		// disables banners.
		if(BXSDK.GetOLIntParameter(OL_AD_OPEN) != TeldanexManager.SWITCH_ON)
        {
            return false;
        }

		string userTeldanex = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "USE_TELDANEX_BANNER");
        // Only the exact lowercase text "true" enables banners; any other value disables them.
        if(userTeldanex.Equals("true"))
            return true;
        else
            return false;
    }

    public static bool IsTeldanexAwardAD()
    {
        if (customNotAd)
        {
            return false;
        }
        #region 渠道开关
        if (BXSDK.GetOLIntParameter(OL_AD_OPEN) != TeldanexManager.SWITCH_ON)
        {
            return false;
        }
        #endregion
        string userTeldanex = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "USE_TELDANEX_AWARD_VD");
        if (userTeldanex.Equals("true"))
            return true;
        else
            return false;
    }

    public static bool IsTeldanexInterstitial()
    {
        if (customNotAd)
        {
            return false;
        }

        if (BXSDK.GetOLIntParameter(OL_AD_OPEN) != TeldanexManager.SWITCH_ON)
        {
            return false;
        }

        string userTeldanex = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "USE_TELDANEX_INTERSTITIAL");
        if (userTeldanex.Equals("true"))
            return true;
        else
            return false;
    }

    /// <summary>
    /// 创建BANNER
    /// </summary>
    /// <param name="id">pos id</param>
    /// <param name="location">显示位置: 0 任意位置， 1 顶部显示， 3 底部显示， 4 居中显示</param>
    /// <param name="width">广告宽度 width * 0.9f</param>
    /// <param name="heigh">广告高度 heigh * 0.15f f</param>
    public void CreateBanner(BannerParams param)
    {
        if (!IsUseBanner())
        {
            return;
        }
        CallAndroidMethod("createBanner", JsonMapper.ToJson(param));
    }

    public BannerParams CacheBannerParam(bool isShow, string id, string location, string width, string heigh)
    {
        BannerParams param = new BannerParams(id, location, width, heigh);
        param.show = isShow;
        // Pushes onto the cache stack; the newest entry is the current banner.
        _lastBannerParam.Add(param);

        return param;
    }

    public BannerParams RemoveCurBannerCanche()
    {
        // Pops the current banner and returns the one now on top so the caller can restore it. For
        // example, with [A, B] this returns A, and with [A] it returns null.
        if (_lastBannerParam.Count == 0) return null;

        _lastBannerParam.RemoveAt(_lastBannerParam.Count - 1);

        if (_lastBannerParam.Count == 0) return null;

        return _lastBannerParam[_lastBannerParam.Count - 1];
    }

    public int GetCancheCount()
    {
        return _lastBannerParam.Count;
    }

    /// <summary>
    /// 移除BANNER
    /// </summary>
    public void RemoveBanner()
    {
        // Unlike create and show, removal is not gated by IsUseBanner.
        CallAndroidMethod("removeBanner", string.Empty);
    }

    /// <summary>
    /// 设置BANNER显示隐藏。
    /// </summary>
    /// <param name="visiable">true:显示 false:隐藏</param>
    public void SetBannerVisiable(bool visiable)
    {
        if (!IsUseBanner())
        {
            return;
        }
        if (visiable)
        {
            CallAndroidMethod("showBanner", string.Empty);
        }
        else
        {
            CallAndroidMethod("hideBanner", string.Empty);
        }
    }

    private class InterstitialParams
    {
        public string id;

        public InterstitialParams(string id)
        {
            this.id = id;
        }
    }

    public void ShowInterstitialAd(string id)
    {
        if (!IsTeldanexInterstitial())
        {
            return;
        }
        InterstitialParams param = new InterstitialParams(id);
        CallAndroidMethod("showInsertionAd", JsonMapper.ToJson(param));
    }

    /// <summary>
    /// 播放视频广告
    /// </summary>
    /// <param name="callback">成功:1; 失败0</param>
    public void ShowVideoAd(string id, Action<int, string> callback)
    {
        // Only one callback is held, so a second request before the result arrives replaces the
        // first, and the first is never called.
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showVideoAd", JsonMapper.ToJson(param));
    }

    private class VideoParams
    {
        public string id;

        public VideoParams(string id)
        {
            this.id = id;
        }
    }

    /// <summary>
    /// 播放视频广告
    /// </summary>
    /// <param name="callback">成功:1; 失败0</param>
    public void ShowRewardVideo(string id, Action<int, string> callback)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showVideoAd", JsonMapper.ToJson(param));
    }

    /// <summary>
    /// 不需要返回结果，直接调用方法。
    /// </summary>
    /// <param name="methodName">C#调用Java方法名</param>
    /// <param name="json">参数集合的Json字符串</param>
    private void CallIosBannerMethod(string methodName, string json = "")
    {
        BXSDKManager.NotifySdkUnified("BUAd", methodName, json);
    }

    /// <summary>
    /// 不需要返回结果，直接调用方法。
    /// </summary>
    /// <param name="methodName">C#调用Java方法名</param>
    /// <param name="json">参数集合的Json字符串</param>
    private void CallAndroidMethod(string methodName, string json = "")
    {
        // Checks plugins in priority order and uses only the first one present; if none is
        // configured, the call does nothing.
        if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            BXSDKManager.NotifySdkUnified("bxTeldanexAd", methodName, json);
        }
        else if(BXGameConfigManager.IsBePlugin("bxqihooAd"))
        {
            BXSDKManager.NotifySdkUnified("bxqihooAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxOppoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxOppoAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxVivoAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
        {
            BXSDKManager.NotifySdkUnified("bx4399Ad", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxToutiaoAd", methodName, json);
        }
    }

    //收到安卓广告激活通知.
    private void NotifAdShowResult(Notification notify)
    {
        // The notification object is cast to BXNotifyDataBean; bean.type is passed on as the
        // result code.
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> dic = bean.param;
        string handlerName = BXSDKTools.GetDicString(dic, "handlerName");

        if (callback != null)
        {
            callback(bean.type, string.Empty);
        }
        // Clearing the callback makes each request answer once; later notifications with no
        // pending request are ignored.
        callback = null;
    }
}
