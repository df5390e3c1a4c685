/*
 * Sends gameplay, payment and ad analytics events to the Umeng and QQ game SDK wrappers, and times
 * events locally. A shared instance comes from Instance, and init must run first: it starts both
 * SDKs, saves the ids and starts the whole-session timer. Named timers live in _eventTime and are
 * keyed by event id. BeginTime or StartLevel records a start moment. EndTime and the level methods
 * later read the elapsed milliseconds and attach them to the event as "time". Every reporting path
 * goes through one of the Event overloads, which catch and log any exception so analytics failures
 * never reach gameplay code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using BestHTTP;

/// <summary>
/// 数据统计
/// </summary>
public class BXStatisticsManage
{
    /// <summary>
    /// Event ids that are sent as they stand; only the pay and ad ids are public, so callers
    /// outside this class can match them.
    /// </summary>
    private const string LOGIN = "login";
    private const string FINISH_LEVEL = "finish_level";
    private const string FAIL_LEVEL = "fail_level";
    private const string START_LEVEL = "start_level"; //开始关卡
    private const string EXIT_LEVEL = "exit_level";
    private const string RESET_LEVEL = "reset_level"; //重置关卡

    private const string GAME_TIME = "gameTime"; //一局游戏耗时
    private const string MENU_OPERATION = "menu_operation"; //菜单操作

    public const string EVENT_PAY_START = "pay_start";
    public const string EVENT_PAY_SUCCEED = "pay_succeed";
    public const string EVENT_PAY_FAIL = "pay_fail";
    public const string EVENT_PAY_CANCEL = "pay_cancel";

    public const string EVENT_END_POINT = "event_point"; //发送客户端需要发送的打点

    public const string EVENT_PAY_DETAILED = "payDetailed"; //上报支付详细 Description支付方式 Price支付价位 Package商品包名 Order订单
    public const string EVENT_PLAY_AD_STATE = "playAdState"; //ADID BXADConfig内的ID   Type1请求成功，广告播放成功，-1请求失败，广告播放失败

    private string _gameId = string.Empty;
    private string _channelId = string.Empty;
    private string _uid = string.Empty;
    /// <summary>
    /// Maps an event id to the DateTime when its timer was last started. Entries are overwritten on
    /// restart and are never removed.
    /// </summary>
    private Hashtable _eventTime = new Hashtable();// string ==> DateTime;

    private static BXStatisticsManage _instance = null;

    private static string event_url = BXSDKConst.GM_STATISTICS_EVENT_HOST;

    public BXStatisticsManage()
    {
    }

    /// <summary>
    /// Creates the instance on first access. The constructor is public, so this shared instance is
    /// not the only one possible.
    /// </summary>
    public static BXStatisticsManage Instance
    {
        get
        {
            if (_instance == null)
                _instance = new BXStatisticsManage();
            return _instance;
        }
    }

    public void init(string gameId, string channelId, string uid, bool newUser)
    {
        try
        {
            // If any SDK init here throws, the catch skips the rest, so the ids stay empty and the
            // session timer never starts.
            BXUmGameSdk.Init(BXChannelManager.Config.unKey, channelId);
            string app_key = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, BXQQGameSdk.GAME_CONFIG_PARAM_APP_KEY);
            BXQQGameSdk.Init(app_key, channelId, uid);
            _gameId = gameId;
            _channelId = channelId;
            _uid = uid;
            // Starts the session timer that Destroy later reports as the gameTime event.
            BeginTime(GAME_TIME);
            // Only returning users send a login event here.
            if (!newUser)
            {
                Instance.Login();
            }
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// Reports the time since init as a gameTime event. If init never reached BeginTime, EndTime
    /// finds no entry and sends nothing.
    /// </summary>
    public void Destroy()
    {
        EndTime(GAME_TIME);
    }

    #region 开放接口

    /// <summary>
    /// 事件打点统计，分析。
    /// </summary>
    /// <param name="eventId">事件Id</param>
    public void Event(string eventId)
    {
        try
        {
            // Umeng gets a placeholder attribute so the payload is never empty. This overload does
            // not reach the QQ SDK.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("def", "default");
            BXUmGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 事件打点统计，分析。
    /// </summary>
    /// <param name="eventId">事件Id</param>
    /// <param name="desc">参数</param>
    public void Event(string eventId, string desc)
    {
        try
        {
            // Like the overload above, this sends to Umeng only; the description travels as the
            // single "desc" attribute.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("desc", desc);
            BXUmGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 事件打点统计，分析。
    /// </summary>
    /// <param name="eventId">事件Id</param>
    /// <param name="data">参数</param>
    public void Event(string eventId, Dictionary<string, string> data)
    {
        try
        {
            // The dictionary overload is the only one that reaches both SDKs. QQ is called first,
            // so if it throws, Umeng is skipped and the error is only logged.
            BXQQGameSdk.Event(eventId, data);
            BXUmGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 开始计时事件.
    /// </summary>
    /// <param name="eventId">事件Id</param>
    public void BeginTime(string eventId)
    {
        // Calling this again for the same id restarts the timer rather than adding a second entry.
        if (_eventTime.Contains(eventId))
        {
            _eventTime[eventId] = DateTime.Now;
        }
        else
        {
            _eventTime.Add(eventId, DateTime.Now);
        }
    }

    /// <summary>
    /// 结束计时事件, 并统计事件持续时间.
    /// </summary>
    /// <param name="eventId">事件Id</param>
    public void EndTime(string eventId)
    {
        // Reports nothing for an id that was never started. The entry stays in place, so a second
        // EndTime measures again from the same start.
        string time = getEventTime(eventId);
        if (time.Equals(string.Empty))
        {
            return;
        }
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("time", time + string.Empty);
        Event(eventId, data);
    }

    /// <summary>
    /// 获取结束计时事件, 
    /// </summary>
    /// <param name="eventId">事件Id</param>
    public string getEventTime(string eventId)
    {
        // The empty string is the "not started" signal that EndTime and the level methods depend
        // on.
        if (!_eventTime.ContainsKey(eventId))
        {
            return string.Empty;
        }
        // Example: a start at 10:00:00.000 read at 10:00:01.500 gives "1500" (milliseconds, as
        // text).
        DateTime now = (DateTime)_eventTime[eventId];
        string time = ExecDateDiff(now, DateTime.Now);
        return time;
    }

    /// <summary>
    /// 统计玩家登录
    /// </summary>
    public void Login()
    {
        // Sends an empty attribute map through the dictionary overload, so the login reaches both
        // QQ and Umeng.
        Event(LOGIN, new Dictionary<string, string>());
    }

    /// <summary>
    /// 菜单操作
    /// </summary>
    public void MenuOperation(Dictionary<string, string> dic)
    {
        Event(MENU_OPERATION, dic);
    }

    /// <summary>
    /// 反馈关卡开始.
    /// </summary>
    /// <param name="level">反馈关卡Id.</param>
    public void StartLevel(string level)
    {
        try
        {
            // Restarts the shared START_LEVEL timer that Finish, Fail, Exit and Reset later read
            // for their "time" value.
            BeginTime(START_LEVEL);
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("level", level);
            Event(START_LEVEL, data);
            BXUmGameSdk.StartLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 反馈关卡通关.
    /// </summary>
    /// <param name="level">反馈关卡Id.</param>
    /// <param name="add">额外描述</param>
    public void FinishLevel(string level, Dictionary<string, string> add = null)
    {
        try
        {
            // Time is measured from the latest StartLevel. Without one, "time" is sent as an empty
            // string.
            string time = getEventTime(START_LEVEL);
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("level", level);
            data.Add("time", time + string.Empty); //通关时间
            // If add contains "level" or "time", Dictionary.Add throws. The catch then logs it,
            // and neither the event nor the Umeng FinishLevel is sent.
            if (add != null)
            {
                foreach (string key in add.Keys)
                {
                    data.Add(key, add[key]);
                }
            }
            Event(FINISH_LEVEL, data);
            BXUmGameSdk.FinishLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 反馈关卡失败.
    /// </summary>
    /// <param name="level">反馈关卡Id.</param>
    public void FailLevel(string level)
    {
        try
        {
            // Reads the START_LEVEL timer without stopping it, so several reports after one start
            // all measure from that same start.
            string time = getEventTime(START_LEVEL);
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("level", level);
            data.Add("time", time + string.Empty); //通关时间
            Event(FAIL_LEVEL, data);
            BXUmGameSdk.FailLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 退出游戏.
    /// </summary>
    /// <param name="level">反馈关卡Id.</param>
    public void ExitLevel(string level)
    {
        try
        {
            string time = getEventTime(START_LEVEL);
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("level", level);
            data.Add("time", time + string.Empty); //通关时间
            Event(EXIT_LEVEL, data);
            // An exit reaches Umeng as a failed level, while the dictionary event keeps the
            // separate exit_level id.
            BXUmGameSdk.FailLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 关卡中点击重置.
    /// </summary>
    public void ResetLevel(string level)
    {
        try
        {
            // Reset does not restart the START_LEVEL timer, so later reports still count from the
            // original StartLevel; Umeng alone is told the level started again.
            string time = getEventTime(START_LEVEL);
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("level", level);
            data.Add("time", time + string.Empty); //通关时间
            Event(RESET_LEVEL, data);
            BXUmGameSdk.StartLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 开始购买.
    /// </summary>
    /// <param name="payName">支付名称</param>
    /// <param name="price">价格</param>
    /// <param name="function">供应方</param>
    public void BeginPay(string payName, string price, string function = "")
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        // The function name is sent only when it is non-empty.
        if (!function.Equals(string.Empty))
        {
            data.Add("function_name", function);
        }
        string eventId = EVENT_PAY_START;
        Event(eventId, data);
    }

    /// <summary>
    /// 反馈支付情况
    /// </summary>
    /// <param name="type">0.支付失败，1.支付成功，2.支付取消.</param>
    /// <param name="payName">支付名称</param>
    /// <param name="price">价格</param>
    /// <param name="function">供应方</param>
    public void PayData(int type, string payName, string price, string order, string function = "")
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        data.Add("order_info", order);
        if (!function.Equals(string.Empty))
        {
            data.Add("function_name", function);
        }
        string eventId;
        // Example: type 1 gives pay_succeed and type 2 gives pay_cancel; 0 and any other value
        // fall to pay_fail.
        switch (type)
        {
            case 2:
                eventId = EVENT_PAY_CANCEL;
                break;
            case 1:
                eventId = EVENT_PAY_SUCCEED;
                break;
            default:
                eventId = EVENT_PAY_FAIL;
                break;
        }
        Event(eventId, data);
    }

    /// <summary>
    /// 上报视频广告状态，仅基本上报
    /// </summary>
    /// <param name="adId">广告id</param>
    /// <param name="type">请求成功:1，请求失败:0</param>
    /// <param name="desc">success 播放完成，play 播放失败- 加载地址 </param>
    public void PlayAdEvent(int adId, int type, string desc)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        // The numeric ids are turned into strings, because attribute maps only hold string values.
        dic.Add("type", string.Empty + type);
        dic.Add("adId", string.Empty + adId);
        dic.Add("desc", string.Empty + desc);
        Event(EVENT_PLAY_AD_STATE, dic);
    }
    #endregion

    /// <summary>
    /// Ignores a missing request or response and the body "0". Otherwise it only logs a request
    /// exception; a successful response needs no handling.
    /// </summary>
    private void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request == null || response == null || response.DataAsText.Equals("0"))
        {
            return;
        }
        
        if (request.Exception != null)
        {
            Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
            return;
        }
    }

    /// <summary>
    /// Duration() makes the result order-independent. For example, begin 12:00:02 and end 12:00:00
    /// still give "2000".
    /// </summary>
    public static string ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan dateDiff;

        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        dateDiff = ts1.Subtract(ts2).Duration();

        return dateDiff.TotalMilliseconds.ToString();
    }

    /// <summary>
    /// Gives the same absolute difference in fractional minutes. For example, 90 seconds gives 1.5.
    /// </summary>
    public static double ExecDateDiffMinutes(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan dateDiff;

        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        dateDiff = ts1.Subtract(ts2).Duration();

        return dateDiff.TotalMinutes;
    }

    public static double ExecDateDiffSecond(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan dateDiff;

        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        dateDiff = ts1.Subtract(ts2).Duration();

        // Converts milliseconds to seconds, keeping the fraction. For example, 1500 ms gives 1.5.
        return dateDiff.TotalMilliseconds / 1000;
    }
}
