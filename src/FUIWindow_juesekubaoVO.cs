/*
 * Shows one purchasable bundle keyed by a fixed pay id, with two icon slots, a price text and buy
 * and close buttons. InitOnAwake caches the slots and wires the buttons, then Init fills them from
 * the pay info and calls ReduceGift when GameManager.isNextDate is set. A successful payment
 * grants staticAward plus the pay info's awards, closes the window and shows them in a reward tips
 * popup. Closing calls handler once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using global;

public class FUIWindow_juesekubaoVO : FUIWindowBase
{
    /// <summary>
    /// The same key drives both the displayed awards and the payment, so what is shown matches what
    /// is paid for.
    /// </summary>
    private static readonly string PAY_ID = "PAY_ID_DALIBAO";

    /// <summary>
    /// Granted ahead of the pay info's awards on every successful purchase.
    /// </summary>
    private static readonly int staticAward = 601;
    /// <summary>
    /// RefreshAward indexes this by award position, so it holds exactly two slots and pay info with
    /// more awards would go out of range.
    /// </summary>
    private List<UI_BJ_icon_6> m_List_item;
    // 目标货币 -1为不进行跳转
    public int targetCurrencyType;
    public Action handler;
    public Action baoxiangHandler;
    protected game.UI_juesekubao _fui = null;

    public override void InitOnAwake()
    {
        // The null check keeps the slot list from being rebuilt if InitOnAwake runs again.
        if (m_List_item == null)
        {
            m_List_item = new List<UI_BJ_icon_6>();
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon1);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon2);
        }
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_haohualibao.m_Btn_guanbi, ClickClose);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_haohualibao.m_Btn_dakai, ClickBuy);

        Init();
    }

    public void SetupBaoXiangCostInfo()
    {
    }

    public override void ReAwake()
    {
    }


    public override void ReStart()
    {
        // 触发紧急商店·确认按钮
        Global.gifttehuiuisum();
    }

    private void Init()
    {
        RefreshAward();

        RefreshBtnPay();

        if (GameManager.isNextDate)
            UserDataManager.GetInstance().ReduceGift();
    }

    private void RefreshBtnBuy()
    {
    }

    private void RefreshBtnPay()
    {
    }

    private void ClickBuy(FUIEventCallBack callback)
    {
        // The pay info is looked up at click time, not cached.
        PayInfoPO pay = PayManager.GetInstance().GetPayInfo(PAY_ID);

        // 将免费礼包添加到购买项内
        PayManager.GetInstance().Pay(pay.payId, delegate (int result)
        {
            switch (result)
            {
                case 1:

                    // The same list, staticAward first, is both granted and shown in the reward
                    // tips.
                    List<int> awardIds = new List<int>();
                    awardIds.Add(staticAward);
                    // 血钻礼包的奖励列表
                    awardIds.AddRange(pay.awardIds);
                    Gain(awardIds);
                    FUIPopupManager.GetInstance().ClosePopup(this);

                    FUIWindow_RewardTipsVO vo = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                    // baoxiangHandler runs once, before the reward tips are initialized.
                    if (baoxiangHandler != null)
                    {
                        baoxiangHandler();
                        baoxiangHandler = null;
                    }
                    // handler becomes the reward tips' close callback and is not cleared here,
                    // unlike in ClickClose.
                    vo.Initialize(awardIds, string.Empty, handler);
                    // 购买礼包点击指定 此处排除买拉姆
                    Global.StatisticsByZuanshi();
                    //点击购买的统计方法
                    Global.StatisticsByZuanshi();
                    break;
                case 0:
                    break;
                case 2:
                    break;
            }
        });
    }

    /// <summary>
    /// Gains the specified awards.
    /// </summary>
    /// <param name="awardIdList">Award id list.</param>
    public static void Gain(List<int> awardIdList)
    {
        // Grants every id in order and saves currency once at the end.
        for (int i = 0; i < awardIdList.Count; i++)
        {
            AwardManager.GetInstance().Award(awardIdList[i]);
        }
        UserDataManager.GetInstance().SoleSaveCurrency();
    }
    private static void AddAward(GrowGiftPO gift)
    {
        // Grants each of the GrowGiftPO's giftIds, then saves currency once.
        for (int i = 0; i < gift.giftIds.Count; i++)
        {
            int id = gift.giftIds[i];
            AwardManager.GetInstance().Award(id);
        }

        UserDataManager.GetInstance().SoleSaveCurrency();
    }

    private void ClickPay(FUIEventCallBack callback)
    {
    }

    private void ClickClose(FUIEventCallBack callBack)
    {     // 只有在随机打开礼包时，无论是否购买成功都需要弹跳转界面
        // Closes first, then calls handler once and clears it.
        FUIPopupManager.GetInstance().ClosePopup(this);

        if (handler != null)
        {
            handler();
            handler = null;
        }


        if (targetCurrencyType == -1) { return; }

    }

    private void RefreshAward()
    {
        PayInfoPO payInfo = PayManager.GetInstance().GetPayInfo(PAY_ID);

        for (int i = 0; i < payInfo.awardIds.Count; i++)
        {

            m_List_item[i].SetAward(payInfo.awardIds[i]);
        }

        // Only the text before the first '.' is shown; e.g. "6.00" would display as "6".
        string[] srr = Global.GetPayInfoDesc(payInfo).Split('.');

        _fui.m_Com_haohualibao.m_Text_tejia.text = srr[0];
        // 立即打开
        _fui.m_Com_haohualibao.m_Btn_dakai.m_title.text = "立即打开";
    }


    /// <summary>
    /// Creates and binds the window the same way as the other popup, with its own component type.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        game.UI_juesekubao e = game.UI_juesekubao.CreateInstance();
        GRoot.inst.AddChild(e);

        FUIWindow_juesekubaoVO win = e.displayObject.gameObject.AddComponent<FUIWindow_juesekubaoVO>();
        win.SetWindow(e);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);

        _fui = (game.UI_juesekubao)window;
    }
}
