/*
 * Facade MonoBehaviour for the promotion platform: it gives the rest of the game one access point
 * to the online parameters and the game-box list. Awake records the static instance and adds the
 * parameter and box-list components to the same GameObject, and every public method forwards to
 * one of them. Instance stays null until this component's Awake has run. The box-list getters
 * depend on GetTeldanexGameBox having finished first.
 */
using UnityEngine;
using BestHTTP;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 推广平台管理
/// </summary>
public class TeldanexManager : MonoBehaviour
{
    /// <summary>
    /// 开关
    /// </summary>
    public const int SWITCH_ON = 1;
    /// <summary>
    /// 关闭
    /// </summary>
    public const int SWITCH_OFF = 0;

    private static TeldanexManager _instance;

    private TeldanexOLParameter _olparameter;

    private TeldanexBoxList boxList;

    public static TeldanexManager Instance
    {
        get {
            // Returns the most recently awakened component; it is null before any Awake.
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        // Both helpers are added here, so every method below needs Awake to have run first.
        _olparameter = gameObject.AddComponent<TeldanexOLParameter>();
        boxList = gameObject.AddComponent<TeldanexBoxList>();
    }

    #region 功能配置
    /// <summary>
    /// 请求服务器参数配置
    /// </summary>
    /// <param name="callBack">返回参数;code:0失败 1成功;message:失败返回原因</param>
    public void RequestParameter(Action<int, string> callBack)
    {
        // Fetches the online parameters; the GetParameter and GetStringParameter methods below
        // read what this request loads.
        _olparameter.GetOlParameter(callBack);
    }

    /// <summary>
    /// 获取参宿
    /// </summary>
    /// <param name="key">参数名</param>
    /// <returns>参数值</returns>
    public int GetParameter(string key)
    {
        return _olparameter.GetIntParameter(key);
    }

    /// <summary>
    /// 获取参宿
    /// </summary>
    /// <param name="key">参数名</param>
    /// <returns>参数值</returns>
    public string GetStringParameter(string key)
    {
        return _olparameter.GetStringParameter(key);
    }
    #endregion

    #region 游戏盒子列表

    public void GetTeldanexGameBox(Action<int> callback)
    {
        // The callback receives 1 when the list loaded and 0 on failure.
        boxList.Connect(callback);
    }

    /// <summary>
    /// 得到更多游戏的列表
    /// </summary>
    /// <returns></returns>
    public List<TeldanexBoxList.TeldanexBoxListData> GetMoreGameList()
    {
        // Call only after GetTeldanexGameBox has reported 1.
        return boxList.GetMoreGameListData();
    }
    #endregion  

    public void OnJumpAppstore(string jumpUrl)
    {
        // Reports the jump to the ad server; the reply is only logged.
        boxList.SendJumpAppstoreMessage(jumpUrl);
    }
}
