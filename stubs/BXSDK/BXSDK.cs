// Stand-in for the maker's SDK entry point: online parameters (settings.json), the day change,
// billing and the native alert dialog. Billing answers unpaid and restores nothing, unless a test
// sets another answer with SetTestBilling. Callbacks come on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BXSDK
{
    private static readonly Dictionary<string, int> OLParameters = StubSettings.Read<Dictionary<string, int>>("olParameters");
    private static int _testPayType;
    private static List<string> _testRestored = new List<string>();
    private static Action<int, string> _dialog;

    static BXSDK()
    {
        EngineHost.Resetting += () =>
        {
            SetTestBilling(0, new List<string>());
            _dialog = null;
            DialogMessage = null;
        };
    }

    /// <summary>The alert dialog waiting for an answer (AnswerDialog), or null.</summary>
    public static string DialogMessage { get; private set; }

    /// <summary>For tests only: what purchases answer (1 paid, 0 not) and what a restore finds.</summary>
    public static void SetTestBilling(int payType, List<string> restoredPayIds)
    {
        _testPayType = payType;
        _testRestored = restoredPayIds;
    }

    /// <summary>The online parameter, -1 when not configured.</summary>
    public static int GetOLIntParameter(string key)
    {
        int value;
        return OLParameters.TryGetValue(key, out value) ? value : -1;
    }

    public static void RequestOLParameter(Action<int, string> callback)
    {
        FrameLoop.Later(() => callback(1, "ok"));
    }

    /// <summary>True when the date is not the one seen at the last check (and on the first).</summary>
    public static bool CheckNextDate()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        bool changed = PlayerPrefs.GetString("bxsdk_date", string.Empty) != today;
        PlayerPrefs.SetString("bxsdk_date", today);
        return changed;
    }

    public static BXUserInf GetUserInf()
    {
        string uid = PlayerPrefs.GetString("bxsdk_uid", string.Empty);
        if (uid.Length == 0)
        {
            uid = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("bxsdk_uid", uid);
        }
        return new BXUserInf { uid = uid };
    }

    /// <summary>Buys payId; the callback gets (payId, 1 paid or 0 not, desc).</summary>
    public static void PayItem(Action<string, int, string> callback, string uid, string payId, string extra, float price)
    {
        int type = _testPayType;
        Debug.Log("BXSDK pay " + payId + ": " + (type == 1 ? "paid" : "unpaid"));
        FrameLoop.Later(() => callback(payId, type, type == 1 ? "支付成功" : "支付失败"));
    }

    /// <summary>The callback gets (1, the pay ids restored, desc).</summary>
    public static void RestorePurchase(Action<int, List<string>, string> callback)
    {
        List<string> restored = new List<string>(_testRestored);
        FrameLoop.Later(() => callback(1, restored, string.Empty));
    }

    /// <summary>Paid orders never delivered: with none, the callback gets type 0.</summary>
    public static void CheckOrderLeak(Action<string, int, string> callback)
    {
        FrameLoop.Later(() => callback(string.Empty, 0, string.Empty));
    }

    /// <summary>Shows the dialog until AnswerDialog; the callback gets (1 ok or 0 cancel, desc).</summary>
    public static void AlertDialog(Action<int, string> callback, string message, string okText, string cancelText, string title, bool cancelable)
    {
        _dialog = callback;
        DialogMessage = message + " [" + okText + "/" + cancelText + "]";
        Debug.Log("BXSDK dialog: " + DialogMessage);
    }

    public static void AnswerDialog(int type)
    {
        Action<int, string> dialog = _dialog;
        _dialog = null;
        DialogMessage = null;
        if (dialog != null)
        {
            dialog(type, string.Empty);
        }
    }
}

public class BXUserInf
{
    public string uid;
}
