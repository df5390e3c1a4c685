/*
 * A reward popup: close dismisses it and the ad button's handler has an empty body. AddCurrency
 * grants a random amount of the awardType currency, saves it, and shows a RewardTips popup with
 * the amount.
 */
using FairyGUI;
using UnityEngine;
using game;

public class FUIWindow_JiangLiVO : FUIWindowBase
{
	// 奖励类型
	public int awardType = 0; 
    
    public override void InitOnAwake()
	{
	    base.InitOnAwake();
	    FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_guanbi,OnCloseButtonClick, null);
	    FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_guankashipin,OnPlayAdButtonClick, null);
	}


	
	public override void ReStart()
	{
	    base.ReStart();
	}

	#region EventCallback
	private void OnCloseButtonClick(FUIEventCallBack callback)
	{
		FUIPopupManager.GetInstance().ClosePopup(this, false);
	}
    
	private void OnPlayAdButtonClick(FUIEventCallBack callback)
	{
	}
	#endregion

	private void AddCurrency()
	{
		RandomAwardInfPO awardInf = PropertyManager.GetInstance().GetPrototypeValue<RandomAwardInfPO>(awardType);
		// Unity's integer Random.Range excludes its upper bound, so the +1 makes max reachable:
		// min 10, max 20 gives 10 to 20.
		int awardAmount = Random.Range(awardInf.min, awardInf.max + 1);
        
		UserDataManager.GetInstance().AddCurrency((Currency)awardType, awardAmount, true);
		UserDataManager.GetInstance().SoleSaveCurrency();
		FUIWindow_RewardTipsVO rewardPopup = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
		rewardPopup.Initialize(awardType, awardAmount);
	}

	public static FUIWindowBase CreateWindow( )
	{
	    UIPackage.AddPackage("UI/game");
	    UI_JiangLi window = UI_JiangLi.CreateInstance( );
	    GRoot.inst.AddChild(window);
	    FUIWindow_JiangLiVO name = window.displayObject.gameObject.AddComponent<FUIWindow_JiangLiVO>();
	    name.SetWindow(window);
	    return name;
	}
    
	protected UI_JiangLi _fui;

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_JiangLi)window;
	}
}
