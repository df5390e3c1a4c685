/*
 * Fetches a cross-promotion game list from an ad server and reports jumps to promoted games. Each
 * request serializes a small object to JSON, encodes it as Base64 and signs it with an MD5 of the
 * content plus a fixed key. The content and sign are then sent as GET parameters. Connect stores
 * the caller's callback, and the list response is decoded, parsed and kept in resp.
 * GetMoreGameListData then reads resp, so it needs a prior successful Connect. The jump report
 * only logs the decoded reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using BestHTTP;

public class TeldanexBoxList : MonoBehaviour
{
    public const string teldanexUrl = "https://ads.example/advert_wechat/advertios?";
    public const string teldanexKey = "YOUR_AD_SIGN_KEY";

    private System.Action<int> callback;

    private const string sendUrl = "https://ads.example/advert_wechat/statistical?";
    private TeldanexBoxListResp resp = new TeldanexBoxListResp();

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// This static delegate field is not read in this class.
    /// </summary>
    static OnRequestFinishedDelegate vu;
    //跳转轻量关注
    public void SendJumpAppstoreMessage(string jumpUrl)
    {
        AppstoreRequest req = new AppstoreRequest();
        req.appId = BXChannelManager.Config.gameId;
        // The promoted game is identified to the server by the MD5 of its jump URL rather than the
        // URL itself.
        req.appkey = BXMD5Util.GetMD5(jumpUrl, false);

        Hashtable content = req.GetContent(teldanexKey);
        BXHttpUtils.getInstance().UrlGet(sendUrl, content, delegate (HTTPRequest request, HTTPResponse response)
        {
            if (request == null || response == null)
            {
            }
            else if (request.Exception == null && !string.IsNullOrEmpty(response.DataAsText))
            {
                string reData = BXBase64Util.Base64Decode(response.DataAsText);
                Debug.Log(reData);
            }
            else
            {
            }
        }
        );
    }

    public void Connect(System.Action<int> callback)
    {
        Debug.Log("==================connect====================");
        TeldanexBoxListReq req = new TeldanexBoxListReq();
        req.appId = BXChannelManager.Config.gameId;

        // Stored for OnRequestFinished; the latest Connect call replaces any earlier pending
        // callback.
        this.callback = callback;

        Hashtable content = req.GetContent(teldanexKey);
        BXHttpUtils.getInstance().UrlGet(teldanexUrl, content, OnRequestFinished);
    }

    public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request == null || response == null)
        {
            callback(0);
        }
        else if (request.Exception == null && !string.IsNullOrEmpty(response.DataAsText))
        {
            // The body is Base64-encoded JSON. A parse failure throws out of this handler before
            // the callback is called.
            string reData = BXBase64Util.Base64Decode(response.DataAsText);

            TeldanexBoxListResp json = JsonMapper.ToObject<TeldanexBoxListResp>(reData);

            // Copies fields into the existing resp instead of replacing it, so the
            // GetMoreGameListData reads that follow see the new list.
            resp.code = json.code;
            resp.adverts = json.adverts;

            // Reports 1 after any decodable reply, whatever the value of code is.
            callback(1);
        }
        else
        {
            callback(0);
        }
    }

    ///公共开放相关数据请求--------------------------------------------------
    ///请求、应答类

    public class UpdateTime
    {
        public long date;
        public long day;
        public long hours;
        public long month;
        public long nanos;
        public long seconds;
        public long time;
        public long timezoneOffset;
        public long year;
    }

    public class TeldanexBoxListData
    {
        public int id; //数据库中自增id
        public int appId; //同平台AppId
        public string gamename; //游戏名称
        public string iconUrl; //广告图
        public string jumpUrl; //跳转地址
        public int isOpen;
        public UpdateTime updateTime;
    }

    public class OpenContext
    {
        public TeldanexBoxListData[] icon;
    }

    private class TeldanexBoxListResp
    {
        public int code;
        public OpenContext adverts;
    }

    private class TeldanexBoxListReq
    {
        public string appId;
        public Hashtable GetContent(string key)
        {
            string json = JsonMapper.ToJson(this);
            string content = BXBase64Util.Base64Encode(json);
            // The sign is the MD5 of the Base64 content with the key appended; the server receives
            // content and sign as separate parameters.
            string sign = BXMD5Util.GetMD5(content + key, false);
            string Data = "content=" + content + "&sign=" + sign;
            return new Hashtable() { { "content", content }, { "sign", sign } };
        }
    }

    //激活数据上报
    public class AppstoreRequest
    {
        public string appId;
        public string appkey;

        public Hashtable GetContent(string key)
        {
            string json = JsonMapper.ToJson(this);
            string content = BXBase64Util.Base64Encode(json);
            string sign = BXMD5Util.GetMD5(content + key, false);
            string Data = "content=" + content + "&sign=" + sign;
            return new Hashtable() { { "content", content }, { "sign", sign } };
        }
    }

    /// <summary>
    /// Needs a prior successful Connect; before that resp.adverts is null. The list gets the same
    /// data objects as resp in a new list.
    /// </summary>
    public List<TeldanexBoxListData> GetMoreGameListData()
    {
        List<TeldanexBoxListData> outlist = new List<TeldanexBoxListData>();

        for (int i = 0; i < resp.adverts.icon.Length; i++)
        {
            TeldanexBoxListData temp = resp.adverts.icon[i];
            outlist.Add(temp);
        }
        return outlist;
    }
}
