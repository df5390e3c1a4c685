/*
 * Wraps in-app purchases. At Awake it groups PayInfoPO rows by channel, and lookups use the
 * current channel's list, falling back to a fixed default channel key. Pay keeps the caller's
 * callback and shows a wait popup. It then either reports success at once on one set channel or
 * asks BXSDK to buy, and OnBXSDKPayDelegate closes the popup and reports 1 or 0. Goods are granted
 * separately by PayAward or OrderLeakAward. AutoIosPayRestore asks the SDK for past purchases and
 * resets the remove-ad stamp when that product is among them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PayManager : SingletonManagerBase<PayManager>
{

    public const string PAY_ID_1 = "PAY_ID_1";
    public const string PAY_ID_2 = "PAY_ID_2";
    public const string PAY_ID_3 = "PAY_ID_3";
    public const string PAY_ID_4 = "PAY_ID_4";
    public const string PAY_ID_5 = "PAY_ID_5";
    public const string PAY_ID_6 = "PAY_ID_6";
    public const string PAY_ID_7 = "PAY_ID_7";
    public const string PAY_ID_8 = "PAY_ID_8";
    public const string PAY_ID_9 = "PAY_ID_9";
    public const string PAY_ID_10 = "PAY_ID_10";
    public const string PAY_ID_11 = "PAY_ID_11";


    /// <summary>
    /// The order here is the order of the list from GetShopPayInfo.
    /// </summary>
    public static string[] PAY_SHOP_IDS = new string[] { PAY_ID_2, PAY_ID_3, PAY_ID_4, PAY_ID_5, PAY_ID_6 };
    public static string PAY_REMOVE_AD_ID = "PAY_REMOVE_AD";
    /// <summary>
    /// Channel name mapped to that channel's pay rows, filled once by ParseChannel.
    /// </summary>
    private Dictionary<string, List<PayInfoPO>> _payInfoPo = new Dictionary<string, List<PayInfoPO>>();
    /// <summary>
    /// Only one callback is kept. A second Pay before the SDK answers replaces it, so the answer
    /// goes to the newer caller.
    /// </summary>
    private System.Action<int> _finish;

    private FUIWindowBase _payWaitWindow;


    /// <summary>
    /// ParseChannel reads PropertyManager prototypes, so the pay data must be loaded before this
    /// object wakes.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        ParseChannel();

    }

    private void ParseChannel()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PayInfoPO>();
        foreach (PayInfoPO po in dic.Values)
        {
            string channel = po.Channel;
            List<PayInfoPO> pays = null;
            _payInfoPo.TryGetValue(channel, out pays);
            if (pays == null)
            {
                pays = new List<PayInfoPO>();
                _payInfoPo.Add(channel, pays);
            }
            pays.Add(po);

        }
    }

    public PayInfoPO GetRemoveAdPayInfo()
    {
        return GetPayInfo(PAY_REMOVE_AD_ID);
    }


    /// <summary>
    /// Returns the current channel's rows or the default channel's rows. It returns null when
    /// neither key exists.
    /// </summary>
    public List<PayInfoPO> GetPayInfos()
    {
        string channel = BXChannelManager.Config.channel;
        List<PayInfoPO> pays = null;
        _payInfoPo.TryGetValue(channel, out pays);
        if (pays == null)
        {
            _payInfoPo.TryGetValue("Teldanex", out pays);
        }
        return pays;
    }

    /// <summary>
    /// One entry per shop id in PAY_SHOP_IDS order, with a null entry wherever an id has no row.
    /// </summary>
    public List<PayInfoPO> GetShopPayInfo()
    {
        List<PayInfoPO> res = new List<PayInfoPO>();
        foreach (var id in PAY_SHOP_IDS)
        {
            res.Add(GetPayInfo(id));
        }
        return res;
    }

    /// <summary>
    /// Returns the first row whose payId matches, or null.
    /// </summary>
    public PayInfoPO GetPayInfo(string payid)
    {
        List<PayInfoPO> payPos = GetPayInfos();
        for (int i = 0; i < payPos.Count; i++)
        {
            if (payPos[i].payId.Equals(payid)) return payPos[i];
        }

        return null;
    }

    private void OpenPayWaitWindow()
    {


        _payWaitWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.WaitUI);
    }

    private void ClosePayWaitWindow()
    {
        // The null check lets the close run twice, from both the SDK callback and the timed close,
        // without a second ClosePopup.
        if (_payWaitWindow != null)
        {


            SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(_payWaitWindow, false);
            _payWaitWindow = null;
        }
    }


    public void Pay(string payId, System.Action<int> finish)
    {
        _finish = finish;

        SDKPay(payId, finish);
    }

    /// <summary>
    /// Uses real time, so a paused or scaled Time.timeScale does not delay the close.
    /// </summary>
    private IEnumerator WaitPayAutoClose(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        SpecialHideWaitWindow();
    }


    private void SDKPay(string payId, System.Action<int> finish)
    {
        OpenPayWaitWindow();

        // On this one channel the wait popup is closed at once and the purchase is reported as
        // successful without calling the SDK.
        if (BXChannelManager.Config.channel.Equals("Quatator"))
        {
            ClosePayWaitWindow();
            PayFinish(payId, _finish);
            return;
        }

        BXSDK.PayItem(OnBXSDKPayDelegate, BXSDK.GetUserInf().uid, payId, null, 0f);


    }

    private void SpecialHideWaitWindow()
    {
        ClosePayWaitWindow();
    }

    /// <summary>
    /// Type 1 reports success through the stored callback. Any other type reports 0 and shows the
    /// SDK's description text.
    /// </summary>
    public void OnBXSDKPayDelegate(string payName, int type, string desc)
    {
        ClosePayWaitWindow();

        if (type == 1)
        {
            PayFinish(payName, _finish);
        }
        else
        {
            _finish.Invoke(0);
            Global.TextPopupBox("" + desc);
        }
    }

    private bool PayFinish(string payId, System.Action<int> finish)
    {
        finish.Invoke(1);
        return true;
    }


    /// <summary>
    /// Grants the awards listed in the current channel's row for this pay id, then saves the shop
    /// data.
    /// </summary>
    private void SavePayAward(string payName)
    {
        PayInfoPO payInfo = GetPayInfo(payName);

        SingletonManagerBase<AwardManager>.GetInstance().Award(payInfo.awardIds);
        SingletonManagerBase<UserDataManager>.GetInstance().SaveShoping();
    }

    public void PayAward(string payName)
    {
        SavePayAward(payName);
        Global.TextPopupBox("购买成功");
    }


    public void OrderLeakAward(string payName)
    {
        SavePayAward(payName);
        Global.TextPopupBox("成功补发您上次购买的商品，请检查！");
    }

    /// <summary>
    /// On type 1 every restored id is checked, and finish gets 1 with the id list, which may be
    /// null. Otherwise it gets 0 and null.
    /// </summary>
    public void AutoIosPayRestore(System.Action<int, List<string>> finish)
    {

        BXSDK.RestorePurchase((type, payIds, desc) =>
        {
            if (type == 1)
            {
                if (payIds != null)
                {
                    for (int i = 0; i < payIds.Count; i++)
                    {
                        var id = payIds[i];
                        if (id.Equals(PAY_REMOVE_AD_ID))
                        {
                            Global.ResetRemoveAdStamp();
                        }
                    }
                }
                finish.Invoke(1, payIds);
            }
            else
            {
                finish.Invoke(0, null);
            }
        });

    }


    /// <summary>
    /// Puts the wait popup around the restore and shows the success text only on type 1.
    /// </summary>
    public void SDKPayRestore(System.Action<int> finish)
    {
        OpenPayWaitWindow();
        AutoIosPayRestore((type, payIds) =>
        {
            ClosePayWaitWindow();
            if (type == 1)
            {
                Global.TextPopupBox("恢复成功！");
            }
            finish.Invoke(1);
        });
    }






}
