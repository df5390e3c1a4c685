/*
 * Runs a shop window built with FairyGUI. CreateWindow loads the package, creates the view,
 * attaches this component and passes the view in through SetWindow. InitOnAwake reads _fui, so it
 * relies on SetWindow having run first. It wires the buttons, the currency bars and the
 * currency-refresh observer, then fills the product list from PayManager's shop entries. Item
 * purchases go through PayManager.Pay, and isPayFinish blocks further clicks until 1.2 seconds
 * after the pay callback.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FUIWindow_GouMaiVO : FUIWindowBase
{
    /// <summary>
    /// Set when a purchase starts and cleared by WaitPayCallBack or ReStart; while true, ClickItems
    /// returns at once.
    /// </summary>
    bool isPayFinish = false;
    protected game.UI_GouMai _fui;
    private List<game.UI_goumaitanchuang_shiyong> _listItem = new List<game.UI_goumaitanchuang_shiyong>();
    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_Btn_guanbi, this.BackInterface);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_huifugoumai, this.ClickHuifugoumai);
        // The remove-ad pay info is read once here and passed as event data, so OnRemoveADClick
        // gets it back from callBack.data.
        var info = SingletonManagerBase<PayManager>.GetInstance().GetRemoveAdPayInfo();
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_btnRemoveAd, this.OnRemoveADClick, info);

        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");
        _fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold);
        _fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker);
        _fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond);
        _fui.m_Btn_huifugoumai.visible = false;
        _fui.m_btnRemoveAd.visible = false;
        _fui.m_ding.m_ding.visible = true;
        CreateItem();
    }

    public override void ReAwake()
    {

    }

    void OnInitWindow()
    {

    }

    public override void DisposeWindow()
    {
        _listItem.Clear();
        // Removes and disposes every list child, the same objects _listItem pointed to, so the
        // list is cleared first.
        _fui.m_List.RemoveChildren(0, -1, true);
        base.DisposeWindow();
    }

    public override void ReStart()
    {
        isPayFinish = false;
        // Passing null works because NotifUpdateCurrent never reads its argument.
        NotifUpdateCurrent(null);
    }

    void OnRemoveADClick(FUIEventCallBack callBack)
    {
        var info = (PayInfoPO)callBack.data;
        // A type of 1 is success and 0 is failure; any other value changes nothing.
        SingletonManagerBase<PayManager>.GetInstance().Pay(info.payId, (type) => {
            if (type == 1)
            {
                Global.ResetRemoveAdStamp();
                _fui.m_btnRemoveAd.visible = false;
            }
            if (type == 0)
            {
                Debug.Log("支付失败");
            }
        });
    }


    private void CreateItem()
    {
        _listItem.Clear();
        List<PayInfoPO> li = SingletonManagerBase<PayManager>.GetInstance().GetShopPayInfo();
        // Hides every existing child first, so children beyond the shop entry count stay hidden.
        for (int v = 0; v < _fui.m_List.numChildren; v ++)
        {
                GObject _temp = _fui.m_List.GetChildAt(v);
                _temp.visible = false;
        }
        for (int i = 0; i < li.Count; i++)
        {
            {
                // Reuses existing list children rather than creating them, so m_List must already
                // hold at least li.Count children; five entries need five.
                GObject _temp = _fui.m_List.GetChildAt(i);
                _temp.visible = true;
                var info = li[i];
                game.UI_goumaitanchuang_shiyong item = _temp as game.UI_goumaitanchuang_shiyong;
                item.name = "Btn_shangpin";
                item.Init(info);
                _listItem.Add(item);
                // The index and info are attached so ClickItems can read the PayInfoPO from
                // callBack.data.
                SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(item, i, this.ClickItems, info);
            }
        }
    }

    private void NotifUpdateCurrent(Notification notif)
    {
        _fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
        _fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
        _fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
    }

    void BackInterface(FUIEventCallBack callBack)
    {
        if (Global.IsIOSPlatform())
        {
            // The integer overload returns 0 to 99, so ResultToHomeAdOdds works as a percentage:
            // with 30, rolls 0 to 29 play the ad.
            int odd = Random.Range(0, 100);
            if (odd < ADManager.GetInstance().ResultToHomeAdOdds)
            {
                ADManager.GetInstance().PlayVideo(ADManager.ADID.result_to_home, (type, desc) => {
                    Debug.Log($"------------广告播放状态:{type}|desc:{desc}");
                 });
            }
        }
        // Runs whether or not an ad is played, because the ad callback only logs.
        PressBLogic();
    }

    void ClickHuifugoumai(FUIEventCallBack callBack)
    {
        // A successful restore (type 1) hides the remove-ad button.
        SingletonManagerBase<PayManager>.GetInstance().SDKPayRestore((type) =>
        {
            if (type == 1)
            {
                _fui.m_btnRemoveAd.visible = false;
            }
        });
    }

    //开始购买
    void ClickItems(FUIEventCallBack callBack)
    {
        if (isPayFinish)
            return;
        isPayFinish = true;
        PayInfoPO inf = (PayInfoPO)callBack.data;
        SingletonManagerBase<PayManager>.GetInstance().Pay(inf.payId, (type) => {
            if (type == 1)
            {
                //支付成功
                string payId = inf.payId;
                SingletonManagerBase<PayManager>.GetInstance().PayAward(payId);
                Global.StatisticsByShop(inf.payId);
            }
            
            if (type == 0)
            {
                //支付失败
                Debug.Log("支付失败");
            }
            // Started for every result type, so the purchase lock is always released after the
            // callback.
            this.StartCoroutine(WaitPayCallBack());
        });
    }

    IEnumerator WaitPayCallBack()
    {
     
        yield return new WaitForSeconds(1.2f);
        isPayFinish = false;
    }

    public static FUIWindowBase CreateWindow() {
        UIPackage.AddPackage($"UI/{nameof(game)}");
        var win = game.UI_GouMai.CreateInstance();
        GRoot.inst.AddChild(win);
        // The controller lives on the view's own GameObject, so both share one lifetime.
        var ctrl = win.displayObject.gameObject.AddComponent<FUIWindow_GouMaiVO>();
        ctrl.SetWindow(win);
        return ctrl;
    }

    public override void SetWindow(GComponent window) {
        base.SetWindow(window);
        // The cast requires the window passed in to be a game.UI_GouMai.
        _fui = (game.UI_GouMai)window;
        OnInitWindow();
    }
}
