/*
 * Redeems activation codes against a remote server and keeps the last decoded result for later
 * queries. Redeem encodes the code, app id and a persistent local uid as JSON, then Base64, and
 * signs it with an MD5 of the content plus a fixed key. It sends this as a GET request and reports
 * through handler(code, message), where 1 means success and 0 means failure. A successful response
 * replaces parameterDic, and GetState, GetDesc and GetRewards then read that stored map. They
 * should be called only after the handler has reported.
 */
using UnityEngine;
using System.Collections;
using System;
using BestHTTP;
using System.Collections.Generic;
using LitJson;
using System.Collections;

/// <summary>
/// 激活码接口
/// </summary>
public class RedeemManager : SingletonManagerBase<RedeemManager>
{
    /// <summary>
    /// 底层服务器参数配置接口地址
    /// </summary>
    public const string URL = "http://redeem.example:8081/single_cdk/xctg?";

    /// <summary>
    /// 激活结果集
    /// </summary>
    private Dictionary<string, object> parameterDic = new Dictionary<string, object>();


    /// <summary>
    /// 获取激活码激活状态
    /// </summary>
    /// <returns>1激活成功、-1没有此激活码、-2已使用、-3用完、-4兑换过此批次激活码了</returns>
    public int GetState()
    {
        // TryGetValue sets obj to null when the key is missing, so a missing state and an
        // unparsable state both map to -1, the same as "no such code".
        object obj = string.Empty;
        parameterDic.TryGetValue("state", out obj);
        if (obj == null || obj.Equals(string.Empty))
        {
            return -1;
        }
        try
        {
            return int.Parse(obj.ToString());
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// 获取兑换描述
    /// </summary>
    /// <returns></returns>
    public string GetDesc()
    {
        object obj = string.Empty;
        parameterDic.TryGetValue("giftDesc", out obj);
        if (obj == null || obj.Equals(string.Empty))
        {
            return string.Empty;
        }
        return obj.ToString();
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <returns></returns>
    public List<Reward> GetRewards()
    {
        object obj = string.Empty;
        parameterDic.TryGetValue("reward", out obj);
        if (obj == null || obj.Equals(string.Empty))
        {
            return null;
        }

        // The reward field is expected to hold alternating type and count integers separated by
        // ';'. For example, "1;100;2;5" gives Reward(1,100) and Reward(2,5).
        string[] parts = obj.ToString().Split(';');
        if (parts.Length == 0)
        {
            return null;
        }

        List<Reward> list = new List<Reward>();
        for (int i = 0; i < parts.Length; i++)
        {
            // Only odd indices emit a pair, so a trailing unpaired value is dropped. Any
            // non-integer part makes int.Parse throw to the caller.
            if (i > 0 && i % 2 != 0)
            {
                list.Add(new Reward(int.Parse(parts[i - 1]), int.Parse(parts[i])));
            }
        }
        return list;
    }

    /// <summary>
    /// 激活激活码
    /// </summary>
    /// <param name="key">激活码</param>
    public void Redeem(string key, Action<int, string> handler)
    {
        string packNameDefult = BXChannelManager.Config.gameId;
        string json = JsonMapper.ToJson(new Hashtable() {
			{"key",key},
            {"appId", packNameDefult},
            {"uid",GetUID()}
		});
        string content = BXBase64Util.Base64Encode(json);
        // The server checks this signature, which is the MD5 of the Base64 content with the fixed
        // key appended.
        string sign = BXMD5Util.GetMD5(content + "YOUR_REDEEM_SIGN_KEY", false);

        Hashtable data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(URL, data, delegate (HTTPRequest request, HTTPResponse response)
        {
            if (request == null || response == null)
            {
                string message = "失败，无法连接服务器!";
                handler(0, message);
            }
            else if (request.Exception == null && !(response.DataAsText).Equals(string.Empty))
            {
                string reData = string.Empty;

                AndroidParameterResponse androidResponse;
                try
                {
                    androidResponse = JsonMapper.ToObject<AndroidParameterResponse>(response.DataAsText);
                }
                catch
                {
                    string message = "失败，服务器错误!";
                    handler(0, message);
                    return;
                }

                // A result of "0" from the server is a failure; content then carries its reason,
                // which is passed through with the raw body.
                if ((androidResponse.result).Equals("0"))
                {
                    string message = "失败!" + androidResponse.content + " data:" + response.DataAsText;
                    handler(0, message);
                    return;
                }
                string reContent = androidResponse.content;
                // The payload is Base64-encoded JSON; a successful decode and parse below replace
                // the stored result used by the getters.
                reData = BXBase64Util.Base64Decode(reContent);
                Debug.Log("reData:" + reData);

                try
                {
                    parameterDic = JsonMapper.ToObject<Dictionary<string, object>>(reData);
                }
                catch (Exception e)
                {
                    string message = "解析数据错误!";
                    handler(0, message);
                    return;
                }

                if (parameterDic == null)
                {
                    string message = "无获取数据!";
                    handler(0, message);
                    return;
                }

                // Maps the server state codes to user-facing messages; only 1 reports success.
                int state = GetState();
                if (state == 1)
                {
                    handler(1, "Finished");
                }
                else if (state == -1)
                {
                    string message = "没有此激活码!";
                    handler(0, message);
                }
                else if (state == -2)
                {
                    string message = "激活码已使用!";
                    handler(0, message);
                }
                else if (state == -3)
                {
                    string message = "激活码已用完!";
                    handler(0, message);
                }
                else if (state == -4)
                {
                    string message = "该用户已使用过该批次激活码!";
                    handler(0, message);
                }
                else if (state == -5)
                {
                    string message = "激活码过期!";
                    handler(0, message);
                }
            }
            else
            {
                string message = "失败，服务器无响应!";
                handler(0, message);
            }
        }
        );
    }

    public static string GetUID()
    {
        // The first call stores the current Unix time in milliseconds as this device's uid in
        // PlayerPrefs, and later calls return that same value.
        string suid = PlayerPrefs.GetString("uid", string.Empty);
        if (suid.Equals(string.Empty))
        {
            suid = BXDateUtil.CurrentUnixMs().ToString();
            PlayerPrefs.SetString("uid", suid);
        }
        return suid;
    }

    /// <summary>
    /// JSON envelope of the server reply: result is the status flag and content is the Base64
    /// payload.
    /// </summary>
    private class AndroidParameterResponse
    {
        public string result;
        public string content;
    }

    //激活码奖励
    public class Reward
    {
        public int type;
        public int count;

        public Reward(int type, int count)
        {
            this.type = type;
            this.count = count;
        }
    }
}
