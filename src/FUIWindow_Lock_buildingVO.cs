/*
 * A popup for a locked home, keyed by the static _homeId that SetHomeId must set before the window
 * is created. Init prices the buy button from the home's consumeId and asks the HomeUI window,
 * through SetInLockBuding, which arrow buttons to show. The arrows forward to HomeUI's ClickLeft
 * or ClickRight, then SetOutLockBuding and close; buying either starts the unlock or opens a
 * top-up popup.
 */
using FairyGUI;
using UnityEngine;
using game;

public class FUIWindow_Lock_buildingVO : FUIWindowBase
{
    static int _homeId;
    FUIWindow_HomeUIVO _homeUI;

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_buy, ClickBuy, null);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_left, ClickLeft, null);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_right, ClickRight, null);
        Init();
    }

    public override void ReAwake()
    {
        
    }

    public override void ReStart()
    {
        
    }

    void Init()
    {
        HomeInfoPO home = HomeManager.GetInstance().GetHomeInf(_homeId);
        _fui.m_Com_lockbuild.m_Btn_buy.SetConsume(home.consumeId);
        _fui.m_Com_lockbuild.m_Txt_title.text = home.name;
        Debug.Log("iconname:" + home.iconName);
        _homeUI = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
        bool leftButtonVisible,rightButtonVisible;
        // HomeUI fills both flags through out parameters; this window only mirrors them onto its
        // arrows.
        _homeUI.SetInLockBuding(out leftButtonVisible, out rightButtonVisible);
        _fui.m_Com_lockbuild.m_Btn_left.visible = leftButtonVisible;
        _fui.m_Com_lockbuild.m_Btn_right.visible = rightButtonVisible;
    }

    public static void SetHomeId(int homeId)
    {
        _homeId = homeId;
    }

    void ClickLeft(FUIEventCallBack callback)
    {
        _homeUI.ClickLeft(null);
        nowClose();
    }
    void ClickRight(FUIEventCallBack callback)
    {
        _homeUI.ClickRight(null);
        nowClose();
    }
    void nowClose()
    {
        _homeUI.SetOutLockBuding();
        FUIPopupManager.GetInstance().ClosePopup(this, true);
    }

    
    /// <summary>
    /// On a successful Consume the popup closes through ClickClose, and the unlock runs as a
    /// coroutine hosted by HomeManager rather than this window. On failure the GoldBrick top-up
    /// popup is shown, with Init as its handler to refresh the price and arrows afterwards.
    /// </summary>
    void ClickBuy(FUIEventCallBack callback)
    {
        HomeInfoPO home = HomeManager.GetInstance().GetHomeInf(_homeId);
        int gcId = home.consumeId;
        if (ConsumeManager.GetInstance().Consume(gcId, true, true))
        {
            ClickClose(null);
            HomeManager.GetInstance().StartCoroutine(HomeManager.GetInstance().BuyUnLockHome(_homeId));
            return;
        }
        //升级失败
        FUIWindow_juesekubaoVO popup = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
        popup.targetCurrencyType = (int)Currency.GoldBrick;
        popup.handler = Init;
    }

    /// <summary>
    /// Grants each gift id in order, then saves currency once after the loop.
    /// </summary>
    static void AddAward(GrowGiftPO gift)
    {
        for (int i = 0; i < gift.giftIds.Count; i++)
        {
            int awardId = gift.giftIds[i];
            AwardManager.GetInstance().Award(awardId);
        }
        //保存存档
        UserDataManager.GetInstance().SoleSaveCurrency();
    }

    void ClickClose(FUIEventCallBack callBack)
    {
        FUIPopupManager.GetInstance().ClosePopup(this, false);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_Lock_building window = UI_Lock_building.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_Lock_buildingVO name = window.displayObject.gameObject.AddComponent<FUIWindow_Lock_buildingVO>();
        name.SetWindow(window);
        return name;
    }

    protected UI_Lock_building _fui;

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_Lock_building)window;
    }
}
