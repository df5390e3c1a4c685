/*
 * A FairyGUI popup that offers a gift pack for free in exchange for watching a rewarded video.
 * CreateWindow builds the component, attaches this behaviour and calls SetWindow, which must run
 * before InitOnAwake because InitOnAwake reads _fui. InitOnAwake then fills the icon slots with
 * the pack's awards and wires the close and open buttons. After a successful video, the fixed
 * award and the pack's awards are granted, this popup closes, and a reward tips popup shows them
 * and passes handler on.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using game;
using @global;
using DG.Tweening;

public class FUIWindow_mianfeilibaoComVO :FUIWindowBase
{
    const string PAY_ID = "PAY_ID_DALIBAO_FREE"; //付费礼包ID
    /// <summary>
    /// Award prototype id that is granted ahead of the pack's own awards; its value2 is shown as
    /// the free label text.
    /// </summary>
    const int staticAward = 623;
    List<UI_BJ_icon_6> m_List_item;
    public int targetCurrencyType;
    public Action handler;
    public Action baoxiangHandler;
    /// <summary>
    /// Stays null until SetWindow assigns it.
    /// </summary>
    protected UI_mianfeilibaoCom _fui = null;

    public FUIWindow_mianfeilibaoComVO()
    {
        
    }

    public override void InitOnAwake()
    {
        if (m_List_item == null)
        {
            // The slot order is icon1 then icon2, matching index 0 and index 1 of the pack's
            // awardIds in RefreshAward.
            m_List_item = new List<UI_BJ_icon_6>();
            m_List_item.Add(_fui.m_content.m_Com_icon1);
            m_List_item.Add(_fui.m_content.m_Com_icon2);
        }

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_guanbi, ClickClose, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_dakai, OnVideoClick, null);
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
        Global.gifttehuiuisum();
    }
    private void Init()
    {
        RefreshAward();
        RefreshBtnPay();
        // The gift count is reduced only when GameManager reports a new date.
        if (GameManager.isNextDate)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().ReduceGift();
        }
    }

    private void RefreshBtnBuy()
    {
    }

    private void RefreshBtnPay()
    {
        
    }

    private void ClickBuy(FUIEventCallBack callback)
    {
        // Builds the award list as staticAward followed by the pack's ids, so a pack of [a, b]
        // yields [623, a, b].
        PayInfoPO info = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(PAY_ID);
        List<int> awards = new List<int>();
        awards.Add(staticAward);
        awards.AddRange(info.awardIds );
        FUIWindow_juesekubaoVO.Gain(awards);
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
        FUIWindow_RewardTipsVO ui_ad = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
        // Runs before the tips popup is initialized and is then cleared, so each assigned handler
        // fires at most once.
        if(baoxiangHandler != null)
        {
            baoxiangHandler();
            baoxiangHandler = null;
        }
        ui_ad.Initialize(awards, string.Empty, handler);

        Global.StatisticsByZuanshi();
    }

    /// <summary>
    /// Awards each id in list order, then saves currency once after all of them; an empty list only
    /// saves.
    /// </summary>
    public static void Gain(List<int> awardIdList)
    {
        for (var i = 0; i < awardIdList.Count; i++)
        {
            int awardId = awardIdList[i];
            SingletonManagerBase<AwardManager>.GetInstance().Award(awardId);
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
    }   

    /// <summary>
    /// Same grant-then-save sequence, applied to the gift's giftIds.
    /// </summary>
    private static void AddAward(GrowGiftPO gift)
    {
        for (var i = 0; i < gift.giftIds.Count; i++)
        {
            int awardId = gift.giftIds[i];
            SingletonManagerBase<AwardManager>.GetInstance().Award(awardId);
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
    }

    private void ClickPay(FUIEventCallBack callback)
    {
    }

    private void ClickClose(FUIEventCallBack callBack)
    {
        // The popup is closed before handler is invoked, so handler runs after this window is
        // gone.
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
        if(handler != null)
        {
            handler();
        }
        if(targetCurrencyType == -1)
        {      
            return;
        }
    }
    private void RefreshAward()
    {
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(PAY_ID);
        // Precondition: awardIds holds no more entries than the two icon slots filled in
        // InitOnAwake.
        for (var i = 0; i < payInfo.awardIds.Count; i++)
        {
            m_List_item[i].SetAward(payInfo.awardIds[i]);
        }

        AwardInfoPO staticAwardInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(staticAward);
        _fui.m_content.m_mianfei.m_title.text = staticAwardInfo.value2.ToString();
    }

    private void OnVideoClick(FUIEventCallBack callback)
    {
        //视频广告
        SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.home_gift_video, (int type, string desc) =>
        {
            Global.dailyclickmovie1();
            // A type of 1 means the video completed and the rewards are granted; a type of 0
            // offers a retry; any other type does nothing.
            if (type == 1)
            {
                PayInfoPO info = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(PAY_ID);
                List<int> awards = new List<int>();
                awards.Add(staticAward);
                awards.AddRange(info.awardIds );
                FUIWindow_juesekubaoVO.Gain(awards);
                SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
                FUIWindow_RewardTipsVO ui_ad = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                if(baoxiangHandler != null)
                {
                    baoxiangHandler();
                    baoxiangHandler = null;
                }
                ui_ad.Initialize(awards, string.Empty, handler);
                Global.dailysumovie1();

            }else if (type == 0) {
                // The retry calls OnVideoClick with a null callback, which is fine because the
                // method never reads it.
                Global.GoOnVideoPopupBox(desc, () => { OnVideoClick(null); });
                Global.dailydemovie1();
            }
        });
    }   

    public static FUIWindowBase CreateWindow()
    {
        // Loads the "UI/game" package before creating the component, which must come from that
        // package.
        UIPackage.AddPackage("UI/game");
        UI_mianfeilibaoCom ui = UI_mianfeilibaoCom.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_mianfeilibaoComVO ui_vo = ui.displayObject.gameObject.AddComponent<FUIWindow_mianfeilibaoComVO>();
        ui_vo.SetWindow(ui);
        return ui_vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The window must be a UI_mianfeilibaoCom, or this cast throws InvalidCastException.
        _fui = (UI_mianfeilibaoCom)window;
    }
}
