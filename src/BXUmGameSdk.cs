using UnityEngine;
using System.Timers;
using System.Collections.Generic;
using LitJson;
using Umeng;

/// <summary>
/// 友盟统计平台SDK
/// </summary>
public class BXUmGameSdk
{
    /// <summary>
    /// Androids库初始化,在主场景load之前调用.包名、友盟Id、渠道Id
    /// </summary>
    public static void Init(string key, string channel)
    {
        // BXStatisticsManage.init calls this with the configured unKey before sending any event of
        // its own.
        Analytics.StartWithAppKeyAndChannelId(key, channel);
    }

    /// <summary>
    /// 释放.
    /// </summary>
    public static void distory()
    {
    
    }

    /// <summary>
    /// 事件打点统计，分析。
    /// </summary>
    /// <param name="eventId">事件Id</param>
    /// <param name="attributes">参数</param>
    public static void Event(string eventId, Dictionary<string, string> attributes)
    {
        // Every event from BXStatisticsManage ends up here, including the fixed def attribute
        // added for events sent without data.
        Analytics.Event(eventId, attributes);
    }

    /// <summary>
    /// 玩家充值
    /// </summary>
    /// <param name="cash">充值的现金数额</param>
    /// <param name="source">支付渠道</param>
    /// <param name="coin">充值获得的虚拟币数量</param>
    public static void Pay(double cash, GA.PaySource source, double coin)
    {
        GA.Pay(cash, source, coin);
    }

    /// <summary>
    /// 玩家充值，记录用现金购买道具信息
    /// 玩家充值(不能再调用其他游戏币与道具统计的接口统计现金购买的道具)
    /// </summary>
    /// <param name="cash">充值的现金数额</param>
    /// <param name="source">支付渠道</param>
    /// <param name="item">道具ID</param>
    /// <param name="amount">数量</param>
    /// <param name="price">单价</param>
    public static void Pay(double cash, GA.PaySource source, string item, int amount, double price)
    {
        GA.Pay(cash, source, item, amount, price);
    }

    /// <summary>
    /// 玩家消费了虚拟货币购买道具
    /// </summary>
    /// <param name="item">道具ID</param>
    /// <param name="amount">数量</param>
    /// <param name="price">单价</param>
    public static void Buy(string item, int amount, double price)
    {
        // Records virtual-currency spending only; items bought directly with cash belong in the
        // Pay overload that takes an item.
        GA.Buy(item, amount, price);
        BXSDKLogUtil.DebugLog("购买道具.");
    }

    /// <summary>
    /// 玩家消耗虚拟币去使用道具
    /// </summary>
    /// <param name="item">道具ID</param>
    /// <param name="amount">数量</param>
    /// <param name="price">单价</param>
    public static void Use(string item, int amount, double price)
    {
        GA.Use(item, amount, price);
        BXSDKLogUtil.DebugLog("使用道具.");
    }

    /// <summary>
    /// 进入关卡
    /// </summary>
    /// <param name="level">游戏关卡名称</param>
    public static void StartLevel(string level)
    {
        GA.StartLevel(level);
        BXSDKLogUtil.DebugLog("进入关卡.");
    }

    /// <summary>
    /// 通过关卡
    /// </summary>
    /// <param name="level">游戏关卡名称</param>
    public static void FinishLevel(string level)
    {
        // Pass the same level name as the matching StartLevel so Umeng can pair them; unlike its
        // neighbours this method logs nothing.
        GA.FinishLevel(level);
    }

    /// <summary>
    /// 未通关
    /// </summary>
    /// <param name="level">游戏关卡名称</param>
    public static void FailLevel(string level)
    {
        // Paired with the StartLevel of the same level name.
        GA.FailLevel(level);
        BXSDKLogUtil.DebugLog("未通过关卡.");
    }

    /// <summary>
    /// 设置玩家等级，以便在友盟后台查看不同等级流失、 跳出率。
    /// </summary>
    /// <param name="level">玩家等级</param>
    public static void SetUserLevel(int level)
    {
        // A player level, separate from the level names passed to StartLevel.
        GA.SetUserLevel(level);
        BXSDKLogUtil.DebugLog("设置玩家等级.");
    }

    /// <summary>
    /// 设置玩家属性
    /// </summary>
    /// <param name="userId">玩家账户</param>
    /// <param name="provider">登录渠道</param>
    public static void ProfileSignIn(string userId, string provider)
    {
        GA.ProfileSignIn(userId, provider);
        BXSDKLogUtil.DebugLog("设置玩家属性.");
    }

    /// <summary>
    /// 赠送金币
    /// </summary>
    /// <param name="coin">玩家获得金币的数量</param>
    /// <param name="source">玩家获赠方式</param>
    public static void Bonus(double coin, GA.BonusSource source)
    {
        GA.Bonus(coin, source);
        BXSDKLogUtil.DebugLog("赠送金币.");
    }

    /// <summary>
    /// 玩家获得某种道具的赠送.
    /// </summary>
    /// <param name="item">道具ID</param>
    /// <param name="amount">道具的数量</param>
    /// <param name="price">单价</param>
    /// <param name="source">玩家获赠方式</param>
    public static void Bonus(string item, int amount, double price, GA.BonusSource source)
    {
        GA.Bonus(item, amount, price, source);
        BXSDKLogUtil.DebugLog("赠送道具.");
    }

    /// <summary>
    /// 基本事件
    /// </summary>
    /// <param name="eventId">需要统计的事件Id,在友盟后台注册</param>
    public static void Event(string eventId)
    {
        Analytics.Event(eventId);
        BXSDKLogUtil.DebugLog("基本事件!!!!!!!!!!!!!.");
    }

    /// <summary>
    /// 基本事件
    /// </summary>
    /// <param name="eventId">需要统计的事件Id,在友盟后台注册</param>
    /// <param name="label">事件的描述，便于在友盟后台区分是哪个用户点击了这个事件</param>
    public static void Event(string eventId, string label)
    {
        Analytics.Event(eventId, label);
        BXSDKLogUtil.DebugLog("基本事件.");
    }

    /// <summary>
    /// 页面时长统计信息，任意选项卡（微博、收藏、评论、 发表、更多）  可以看做一个Page，以类为单位进行埋点统计
    /// </summary>
    /// <param name="pageName">页面名称</param>
    public static void PageBegin(string pageName)
    {
        Analytics.PageBegin(pageName);
        BXSDKLogUtil.DebugLog("页面时长统计开始.");
    }

    /// <summary>
    /// 页面时长统计结束
    /// </summary>
    /// <param name="pageName">页面名称</param>
    public static void PageEnd(string pageName)
    {
        // Pass the same pageName as the matching PageBegin so Umeng can pair the two calls.
        Analytics.PageEnd(pageName);
        BXSDKLogUtil.DebugLog("页面时长统计结束.");
    }
}
