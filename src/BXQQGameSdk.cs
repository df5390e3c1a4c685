using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 腾讯游戏SDK，可直接添加【一起玩】、【发起玩】功能。
/// </summary>
public class BXQQGameSdk
{
    /// <summary>
    /// Key looked up in the game config params for the app key that BXStatisticsManage.init passes
    /// to Init.
    /// </summary>
    public static string GAME_CONFIG_PARAM_APP_KEY = "QQGAMEAPPKEY";

    public static void Init(string mta_appkey, string channel, string uid){}

    /// <summary>
    /// 事件打点统计，分析。
    /// </summary>
    /// <param name="eventId">事件Id</param>
    /// <param name="data">参数</param>
    public static void Event(string eventId, Dictionary<string, string> data){}
}
