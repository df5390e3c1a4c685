/*
 * Drives the egg screen, which has two ways to get an egg. A queued "normal" box is activated,
 * cools down on a timer, and is then opened free, by video, or by paying. A "free machine" draws a
 * random egg by weight, through a rewarded ad or a paid consume. Box status and timestamps live in
 * the SBox from UserDataManager and are saved after each change. Coroutines count down to those
 * timestamps. Two guard flags keep the normal and machine paths from overlapping, and NotifEggMove
 * clears them. currentEgg records which path ran, so NotifEggMove knows which flag to clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FairyGUI;
using game;

public class FUIWindow_EggUIVO : FUIWindowBase
{
	/// <summary>
	/// Filled when the component is created, then re-read in ReStart and OpenNow. Index 0 is the
	/// large displayed egg and indexes 1–3 are the small icons.
	/// </summary>
	private List<Currency> EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList(); //装载蛋蛋的集合
	/// <summary>
	/// Id of the egg being opened. OpenNow sets it from the queue head, and AddNormalRandom sets it
	/// from the weighted draw. It is public static, so code outside this instance can read it.
	/// </summary>
	public static int CurrEggId = 0;

	/// <summary>
	/// Three small icon loaders, for queue entries 1 to 3.
	/// </summary>
	private List<GLoader> m_List_xiaobaoxiang;
	/// <summary>
	/// Loaders moved by the one-, two- and three-egg transitions in NotifEggMove, indexed the same
	/// way as EggList.
	/// </summary>
	private List<GLoader> moveEggList;

	/// <summary>
	/// -1 means no open is pending, 0 means a queued (normal) egg is being opened, and 1 means a
	/// machine egg is being opened. NotifEggMove reads it and then resets it to -1.
	/// </summary>
	private int currentEgg = -1;
	/// <summary>
	/// Set while a machine open runs. Every normal-box handler returns early while it is set.
	/// </summary>
	private bool EggMachineGuard = false;
	/// <summary>
	/// Set while a normal-box open runs. OpenFreeBox and Event_FreeBuy return early while it is
	/// set.
	/// </summary>
	private bool EggGuard = false;
	/// <summary>
	/// Price of skipping the normal cooldown. NormalTimer recomputes it each second, and
	/// Event_NormalBuy charges it.
	/// </summary>
	private int bottomEggConsume = 0;

	int hour = 0;
	int minute1 = 0;
	int second = 0;
	int millisecond = 0;


	EffectBase effectBase;
	GoWrapper effectwrapper;
	Coroutine normalTimerCoroutine;
	Coroutine freeCoroutine;
	private FUIInterfaceId origin = FUIInterfaceId.Home;
	List<AwardInfoPO> AwardIdList;
	private bool isBackInterface = false;


	protected UI_EggUI _fui;
	private static Action<int, string> qs;

	public FUIWindow_EggUIVO()
	{
	}

	/// <summary>
	/// The null checks stop the icon list from being rebuilt on a later call. moveEggList and every
	/// event and observer registration still run on each call. _fui is dereferenced here, so
	/// SetWindow must already have run.
	/// </summary>
	public override void InitOnAwake()
	{
		if (AwardIdList == null)
		{
			AwardIdList = new List<AwardInfoPO>();
		}

		if (m_List_xiaobaoxiang == null)
		{
			m_List_xiaobaoxiang = new List<GLoader>();
			m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon1.m_icon);
			m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon2.m_icon);
			m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon3.m_icon);
		}
		moveEggList = new List<GLoader> { _fui.m_com_down_panel.m_MoveEgg_1, _fui.m_com_down_panel.m_MoveEgg_2, _fui.m_com_down_panel.m_MoveEgg_3 };


		//购买体力，体力不足时弹出界面
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_top.m_BJ_daojushuru1.m_Btn_goumai, PopPayUI);
		
		
		//添加 数据改变的监听
		NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");
		// Posted when an egg open finishes. NotifEggMove then animates the queue or refreshes the
		// machine, depending on currentEgg.
		NotificationCenter.DefaultCenter().AddObserver(this, NotifEggMove, "egg_open_completed");
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_top.m_Btn_guanbi, BackInterface);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_jihuo, OpenNormalBox);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_dakaianniu, Event_NormalOpen);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_mianfei, Event_NormalFreeOpen);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_shoufei, Event_NormalBuy);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_video, Event_VideoOpen);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_daojishi, Event_FreeBuy);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_lijidakai1, OpenFreeBox);

		//初始化大小厅币显示
		_fui.m_Com_top.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, isShowBuyIcon:false);
		_fui.m_Com_top.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, isShowBuyIcon:true);
		_fui.m_Com_top.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, isShowBuyIcon:false);

		_fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
		_fui.m_com_down_panel.m_Btn_jihuoGray.visible = false;


		// Sets the price icons from the constants table. For the normal box, NormalTimer later
		// overwrites the amount text with bottomEggConsume.
		ShowNormalXH(Global.GetConstants().normalboxXH);
		ShowFreeXH(Global.GetConstants().diamondboxXH);

		NotificationCenter.DefaultCenter().AddObserver(this, OnOpenThis, "onOpenEgg");
	}

	public override void ReAwake()
	{

	}

	/// <summary>
	/// Each time the screen is shown, this clears the guards and the back-button latch, reloads the
	/// queue, and refills the daily video count. It then rebuilds both boxes before the tutorial
	/// hook runs.
	/// </summary>
	public override void ReStart()
	{
		EggMachineGuard = false;
		EggGuard = false;
		isBackInterface = false;
		EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
		

		CheckVideoOpenCount();
		NotifUpdateCurrent(null);
		InitNormalBox();
		InitFreeBox();
		//添加引导
		SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);

		// With no eggs queued, the ad check is skipped, so the layout set by InitNormalBox stays.
		if (EggList.Count == 0)
		{
			return;
		}

		//评估广告可用性，设置UI
		SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, result => {
			// Runs after InitNormalBox, so a ready rewarded ad replaces the activate, open and
			// paid buttons with the free button.
			if (result)
			{
				_fui.m_com_down_panel.m_Btn_shoufei.visible = false;
				_fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
				_fui.m_com_down_panel.m_Btn_jihuo.visible = false;
				_fui.m_com_down_panel.m_Btn_mianfei.visible = true;
			}
		});

		Debug.Log("宝箱个数:" + EggList.Count);
	}

	private void NotifUpdateCurrent(Notification notif)
	{
		_fui.m_Com_top.m_BJ_daojushuru.UpdateUserCurrency();
		_fui.m_Com_top.m_BJ_daojushuru1.UpdateUserCurrency();
		_fui.m_Com_top.m_BJ_xinhuobi.UpdateUserCurrency();
	}

	private void CheckVideoOpenCount()
	{
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		
		// Refills the count only when the stored stamp is less than the current CurrentToday
		// value. It then stores that value, so the refill happens once per value and the count
		// returns to 3.
		if (user.videoEggStamp - BXDateUtil.CurrentToday() >= 0)
		{
			return;
		}

		user.videoEggCount = 3;
		user.videoEggStamp = BXDateUtil.CurrentToday();

		SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
	}

	private void PopPayUI(FUIEventCallBack callBack)
	{
		if (!Global.IsPayVersion())
		{
			return;
		}
		Global.ChangeInterface(FUIInterfaceId.PayTheMall);
	}

	//设置
	public IEnumerator NormalTimer(float time)
	{
		while (time > 0)
		{
			// The loop steps one second at a time, so a fractional start runs to the first value
			// at or below 0. For example, 2.5 shows 2.5, 1.5 and 0.5, then stops at -0.5.
			_fui.m_com_down_panel.m_Text_normalTime.text = "倒计时: " + TimeFormat(time);
			// The cast binds before the divisions, so this is one unit per started block of 360
			// seconds. For example, 1800 s gives 1800/60 = 30, 30/6 = 5, and 5+1 = 6. A value of
			// 359 s gives 0+1 = 1.
			bottomEggConsume = (int)time / 60 / 6 + 1;
			_fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_title.text = bottomEggConsume.ToString();
			yield return new WaitForSeconds(1);
			time--;
		}

		Debug.Log("NormalTimer倒计时结束");
		// When the cooldown ends, the open button replaces the activate button. Status 2 is saved,
		// and the next InitNormalBox reads that together with the past stamp and shows the same
		// state.
		SetNormalBoxStatus(true);
		_fui.m_com_down_panel.m_Btn_jihuo.visible = false;
		_fui.m_com_down_panel.m_Btn_dakaianniu.visible = true;
		_fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Play(-1, 0, null);
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		box.normalboxstatus = 2;
		SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
	}



	public IEnumerator FreeTimer(float time)
	{

		while (time > 0)
		{
			_fui.m_Text_freeTime.text = "免费倒计时: " + TimeFormat(time);
			yield return new WaitForSeconds(1);

			time--;
		}

		// Marks the machine as ready and saves it. SetFreeBoxStatus(true) then picks the ad button
		// or the paid button, depending on whether an ad is ready.
		SetFreeBoxStatus(true);
		Debug.Log("FreeTimer倒计时结束");
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		box.freeboxstatus = 2;
		SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
	}

	public string TimeFormat(float timeSpend)
	{
		// Whole seconds are split into fields. For example, 3725.4 gives 1 h, 2 min and 5 s, which
		// prints as "01:02:05". The fraction only feeds millisecond and does not appear in the
		// string.
		hour = (int)timeSpend / 3600;
		minute1 = ((int)timeSpend - hour * 3600) / 60;
		second = (int)timeSpend - (hour * 3600) - (minute1 * 60);
		millisecond = (int)((timeSpend - (int)timeSpend) * 1000);

		return String.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute1, second);
	}

	private void TryDestoryEffect()
	{
		// Clears the wrapper's target before the pooled effect is destroyed, then drops both
		// references so a second call does nothing.
		if (effectwrapper != null && effectwrapper.wrapTarget != null)
		{
			effectwrapper.wrapTarget = null;
		}

		if (effectBase != null)
		{
			effectBase.DestoryThis();
			effectBase = null;
		}
	}



	private void SetupCapsuleToys()
	{
		DefaultHidden();
		if (EggList.Count == 0)
		{
			return;
		}

		_fui.m_com_down_panel.m_zanwuniudan.visible = false;
		_fui.m_com_down_panel.m_com_gezhongdan.visible = true;
		CurrencyInfoPO currencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[0]);
		_fui.m_com_down_panel.m_com_gezhongdan.icon = UIPackage.GetItemURL(currencyInfoPO.bigIconName[0], currencyInfoPO.bigIconName[1]);

		// Starts at 1 because index 0 is shown as the large egg. Each later egg i goes to small
		// loader i-1, which holds at most three.
		for (int i = 1; i < EggList.Count; i++)
		{
			m_List_xiaobaoxiang[i - 1].visible = true;
			CurrencyInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
			m_List_xiaobaoxiang[i - 1].icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
		}

	}

	private void DefaultHidden()
	{
		TryDestoryEffect();
		for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
		{
			m_List_xiaobaoxiang[i].visible = false;
		}
		_fui.m_com_down_panel.m_zanwuniudan.visible = true;
		_fui.m_com_down_panel.m_com_gezhongdan.visible = false;
		_fui.m_com_down_panel.m_Btn_shoufei.visible = false;
		_fui.m_com_down_panel.m_Btn_video.visible = false;
		_fui.m_com_down_panel.m_Btn_jihuo.touchable = false;
		_fui.m_com_down_panel.m_Btn_jihuo.grayed = true;
		_fui.m_com_down_panel.m_Btn_mianfei.visible = false;
		_fui.m_com_down_panel.m_shijian_normal.visible = false;
	}

	/// <summary>
	/// 设置普通宝箱状态
	/// </summary>
	private void InitNormalBox()
	{
		print("do InitNormalBox");

		DestoryEffect();

		for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
		{
			m_List_xiaobaoxiang[i].visible = false;
		}
		_fui.m_com_down_panel.m_zanwuniudan.visible = EggList.Count <= 0;

		if (EggList.Count <= 0)
		{
			_fui.m_com_down_panel.m_com_gezhongdan.visible = false;
			_fui.m_com_down_panel.m_Btn_shoufei.visible = false;
			_fui.m_com_down_panel.m_Btn_video.visible = false;
			_fui.m_com_down_panel.m_Btn_jihuo.touchable = false;
			_fui.m_com_down_panel.m_Btn_jihuo.grayed = true;
			_fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
			_fui.m_com_down_panel.m_Btn_mianfei.visible = false;
			_fui.m_com_down_panel.m_shijian_normal.visible = false;
			return;
		}

		// The icons are drawn only for 1 to 4 eggs. That is one large egg plus the three small
		// loaders. With 5 or more eggs, all small loaders stay hidden and the large egg keeps its
		// earlier state.
		if (EggList.Count > 0 && EggList.Count < 5)
		{
			for (int i = 0; i < EggList.Count; i++)
			{
				if (i == 0)
				{
					_fui.m_com_down_panel.m_com_gezhongdan.visible = true;
					CurrencyInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
					_fui.m_com_down_panel.m_com_gezhongdan.icon = UIPackage.GetItemURL(info.bigIconName[0], info.bigIconName[1]);
				}
				else
				{
					m_List_xiaobaoxiang[i - 1].visible = true;
					CurrencyInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
					m_List_xiaobaoxiang[i - 1].icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
				}


			}
		}

		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			Debug.Log("box is null");
			return;
		}
		Debug.Log("普通宝箱状态： " + box.normalboxstatus);
		//普通宝箱非空闲状态
		if (box.normalboxstatus != 1)
		{
			// The stamp is in Unix milliseconds. A positive difference is the time left, and
			// SetNormalTime turns it into seconds.
			long temp = box.normalboxStamp - BXDateUtil.CurrentUnixMs();
			Debug.Log("时间间隔：" + temp);
			if (temp > 0)
			{
				SetNormalTime(temp);
			}
			else
			{
				_fui.m_com_down_panel.m_shijian_normal.visible = false;
				_fui.m_com_down_panel.m_Btn_jihuo.visible = false;
				_fui.m_com_down_panel.m_Btn_dakaianniu.visible = true;
				_fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Play(-1, 0, null);
				_fui.m_com_down_panel.m_Btn_shoufei.visible = false;
				_fui.m_com_down_panel.m_Btn_video.visible = false;
				
				_fui.m_com_down_panel.m_Btn_mianfei.visible = false;
			}
		}
		else
		{
			SetNormalBoxStatus(true);
		}
	}

	public void PlayOpenEffect()
	{
		// AutoRelease is turned off, so the effect stays alive until DestoryEffect destroys it and
		// clears the field.
		effectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.ui_spark);

		effectBase.AutoRelease = false;
		effectBase.ReStart(true);

		effectwrapper = new GoWrapper(effectBase.gameObject);
	}

	private void DestoryEffect()
	{
		if (effectwrapper != null && effectwrapper.wrapTarget != null)
		{
			effectwrapper.wrapTarget = null;
		}

		if (effectBase != null)
		{
			effectBase.DestoryThis();
			effectBase = null;
		}
	}

	private void ShowNormalXH(int consumeId)
	{
		ConsumeInfoPO consumeInfoPO = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);

		int currencyId = consumeInfoPO.value1;
		CurrencyInfoPO currencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().
			GetPrototypeValue<CurrencyInfoPO>(currencyId);
		_fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_icon.icon = UIPackage.GetItemURL(currencyInfoPO.btnIconName[0], currencyInfoPO.btnIconName[1]);
		_fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_title.text = consumeInfoPO.value2.ToString();
	}

	/// <summary>
	/// flag=true is the ready state, with the activate button touchable and pulsing. flag=false is
	/// the cooldown state, with the timer and skip buttons shown. The pulse also needs at least one
	/// queued egg.
	/// </summary>
	public void SetNormalBoxStatus(bool flag)
	{

		_fui.m_com_down_panel.m_shijian_normal.visible = !flag;
		_fui.m_com_down_panel.m_Btn_jihuo.visible = flag;
		if (flag && EggList.Count > 0)
		{
			_fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Play(-1, 0, null);
		}
		else
		{
			_fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
		}
		_fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
		_fui.m_com_down_panel.m_Btn_jihuo.touchable = flag;
		_fui.m_com_down_panel.m_Btn_jihuo.grayed = !flag;
		//激活状态和显示 购买 状态互相关
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		// In the tutorial, the cooldown always offers the paid skip and never the video. Outside
		// it, the video replaces the paid skip while videoEggCount is above 0.
		if (TeachManager.IsTeach())
		{
			_fui.m_com_down_panel.m_Btn_shoufei.visible = !flag;
			_fui.m_com_down_panel.m_Btn_video.visible = false;
		}
		else
		{
			if (!flag)
			{
				if (user.videoEggCount > 0)
				{
					_fui.m_com_down_panel.m_Btn_video.visible = !flag;
					_fui.m_com_down_panel.m_Btn_shoufei.visible = flag;
				}
				else
				{
					_fui.m_com_down_panel.m_Btn_shoufei.visible = !flag;
					_fui.m_com_down_panel.m_Btn_video.visible = flag;
				}
			}
			else
			{
				_fui.m_com_down_panel.m_Btn_video.visible = !flag;
				_fui.m_com_down_panel.m_Btn_shoufei.visible = !flag;
			}




		}

		_fui.m_com_down_panel.m_Btn_mianfei.visible = false;

		// While the tutorial's free chest step is active, a paid skip that would be shown is
		// swapped for the free button.
		if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachChestOpenFree() && _fui.m_com_down_panel.m_Btn_shoufei.visible == true)
		{
			_fui.m_com_down_panel.m_Btn_shoufei.visible = false;
			_fui.m_com_down_panel.m_Btn_video.visible = false;
			_fui.m_com_down_panel.m_Btn_mianfei.visible = true;
		}
	}


	/// <summary>
	/// 打开普通宝箱
	/// </summary>
	/// <param name="callBack"></param>
	private void OpenNormalBox(FUIEventCallBack callBack)
	{
		// Only EggMachineGuard blocks this, so a second tap during a normal open still runs.
		if (EggMachineGuard)
		{
			return;
		}
		EggGuard = true;

		DestoryEffect();
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			EggGuard = false;
			Debug.Log("box is null");
			return;
		}
		Debug.Log("普通宝箱状态： " + box.normalboxstatus);
		// From status 1, activating starts the cooldown through ResetBoxStatus. From status 2, a
		// running cooldown is resumed. When the cooldown is over, the egg is opened at once and
		// EggGuard stays set until NotifEggMove clears it.
		if (box.normalboxstatus == 1)
		{
			ResetBoxStatus();
			_fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
			SingletonManagerBase<TeachManager>.GetInstance().EggOpenBox(this);
			Activity_egg_normal();
			EggGuard = false;
		}
		else
		{
			long temp = box.normalboxStamp - BXDateUtil.CurrentUnixMs();
			Debug.Log("时间间隔：" + temp);
			if (temp > 0)
			{
				EggGuard = false;
				SetNormalTime(temp);
			}
			else
			{
				SubBox();
			}
		}
	}


	/// <summary>
	/// Restarts rather than stacks the countdown: any earlier coroutine is stopped before the new
	/// one starts.
	/// </summary>
	private void SetNormalTime(long ts)
	{
		SetNormalBoxStatus(false);

		if (normalTimerCoroutine != null)
		{
			StopCoroutine(normalTimerCoroutine);
		}
		normalTimerCoroutine = StartCoroutine(NormalTimer(ts / 1000f));
		PlayOpenEffect();
	}

	private void Event_VideoOpen(FUIEventCallBack callBack)
	{
		if (EggMachineGuard)
		{
			return;
		}
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		// The shared callback runs first for every result. Type 1 uses one of the daily views and
		// opens the queue head. Type 0 shows desc in a popup. No guard is set on this path.
		SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.egg_video, (type, desc) =>
		{
			Global.trialheroclickmovie1();
			if (type == 1)
			{
				user.videoEggCount -= 1;
				SubBox();
				_fui.m_com_down_panel.m_Btn_video.visible = false;
				SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
				Global.trialherosumovie1();
			}
			else if (type == 0)
			{
				Global.GoOnVideoPopupBox(desc);
				Global.trialherodemovie1();
			}
		});
	}

	private void Event_NormalBuy(FUIEventCallBack callBack)
	{
		if (EggMachineGuard)
		{
			return;
		}
		EggGuard = true;
		ConsumeInfoPO consumeInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(Global.GetConstants().normalboxXH);
		// The currency comes from value1 of the normal-box consume entry, and the amount is the
		// current bottomEggConsume. For example, with 1800 s left, the cost is 6 units.
		bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume((Currency)consumeInfoPO.value1, bottomEggConsume);
		Debug.Log("result:" + result);
		if (result)
		{
			SubBox();
			Buy_open_normal();

			Global.StatisticsOpenEggCoin();
			Global.StatisticsOpenEggTotal();
			Global.StatisticsOpenEggMo();
		}
		else
		{
			// On failure the guard is released right away, because no open follows.
			EggGuard = false;
			if (Global.IsPayVersion())
			{
				FUIWindow_juesekubaoVO juesekubaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
				juesekubaoVO.targetCurrencyType = 3;
			}
			else
			{
				Global.TextPopupBox("超能卡不足！");
			}
			Debug.Log("余额不足~");
		}
	}

	private void Event_NormalOpen(FUIEventCallBack callBack)
	{
		if (EggMachineGuard)
		{
			return;
		}
		EggGuard = true;
		_fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Stop();
		// This button appears only after the cooldown, so the egg opens with no charge.
		SubBox();
		Free_open_normal();
		Global.StatisticsOpenEggFreeTotal();
		Global.StatisticsOpenEggTotal();
	}

	private void Event_NormalFreeOpen(FUIEventCallBack callBack)
	{
		if (EggMachineGuard)
		{
			return;
		}
		EggGuard = true;
		// The tutorial opens without an ad. Outside it, SubBox runs only on ad result 1. On that
		// path OnEggMoveCompleted also runs straight away, without waiting for the open
		// notification. Any other ad result releases the guard.
		if (TeachManager.IsTeach())
		{
			SubBox();
			_fui.m_com_down_panel.m_Btn_mianfei.visible = false;
			SingletonManagerBase<TeachManager>.GetInstance().EggOpenFreeBtn(this);
		}
		else
		{
			Global.movieclickeggnum();
			SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.free_open_egg, (type, desc) =>
			{
				if (type == 1)
				{
					SubBox();
					_fui.m_com_down_panel.m_Btn_mianfei.visible = false;
					OnEggMoveCompleted();
					Global.videoopeneggnum();
				}
				else
				{
					EggGuard = false;
					Global.stopvideoopeneggnum();
				}
			});
		}
		// Recorded when the button is tapped, whatever the ad later returns.
		Global.StatisticsOpenEggFreeTotal();
		Global.StatisticsOpenEggTotal();
	}

	private void Event_BuyJingui(FUIEventCallBack callBack)
	{
		// Charges the buyJGId consume. On success, ResetBoxStatus starts a fresh normal cooldown
		// from status 2.
		bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().buyJGId);
		Debug.Log("result:" + result);
		if (result)
		{
			SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
			ResetBoxStatus();
		}
		else
		{
			Global.TextPopupBox("超能卡不足！");
			Debug.Log("余额不足~");
		}
	}

	/// <summary>
	/// box使用完重置引导栏
	/// </summary>
	private void ResetBoxStatus()
	{
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			Debug.Log("box is null");
			return;
		}
		SetNormalBoxStatus(false);
		// normalboxCD is in minutes, and multiplying by 60000 gives milliseconds. For example, 5
		// gives now + 300000.
		box.normalboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().normalboxCD * 60000;
		box.normalboxstatus = 2;
		SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
		// With the stamp now in the future, InitNormalBox takes the countdown branch and starts
		// NormalTimer.
		InitNormalBox();
	}

	private void SubBox()
	{
		Debug.Log("before:" + EggList.Count);
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			Debug.Log("box is null");
			return;
		}
		// Sets status back to 1 (ready to activate) and saves before OpenNow. That way a restart
		// during the open screen sees the box as already used. The new stamp here is based on
		// freeboxCD.
		box.normalboxstatus = 1;
		box.normalboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000;

		SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
		OpenNow();


		Debug.Log("after:" + EggList.Count);
	}

	private void NotifEggMove(Notification notif)
	{
		// For a queued egg, this picks the slide transition by how many eggs remain. The loop
		// writes one moving loader per remaining egg. So when the queue held four eggs before the
		// open, three are left, which matches the three loaders.
		if (currentEgg == 0)
		{
			EggGuard = false;
			int len = EggList.Count;
			for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
			{
				m_List_xiaobaoxiang[i].visible = false;
			}
			for (int i = 0; i < EggList.Count; i++)
			{
				CurrencyInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
				moveEggList[i].icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
			}
			switch (len)
			{
				case 0:
					OnEggMoveCompleted();
					break;
				case 1:
					_fui.m_com_down_panel.t_OneEggMove.Play(() => { OnEggMoveCompleted(); });
					break;
				case 2:
					_fui.m_com_down_panel.t_TwoEggMove.Play(() => { OnEggMoveCompleted(); });
					break;
				case 3:
					_fui.m_com_down_panel.t_ThreeEggMove.Play(() => { OnEggMoveCompleted(); });
					break;
			}
		}
		else
		{
			// Any currentEgg other than 0, including the reset value -1, lands here and unlocks
			// the machine.
			EggMachineGuard = false;
			InitFreeBox();
			SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);
		}
		currentEgg = -1;
	}

	private void OnEggMoveCompleted()
	{
		SetNormalBoxStatus(true);

		NotifUpdateCurrent(null);
		InitNormalBox();
		InitFreeBox();
		_fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
		SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);
	}


	/// <summary>
	/// For a normal open, the id is recorded before the queue head is removed, and then the list is
	/// re-read. The machine path skips both, because CurrEggId was already drawn by
	/// AddNormalRandom.
	/// </summary>
	private void OpenNow(bool isFree = false)
	{
		if (!isFree)
		{
			currentEgg = 0;
			_fui.m_com_down_panel.m_com_gezhongdan.visible = false;
			_fui.m_com_down_panel.m_zanwuniudan.visible = true;
			_fui.m_com_down_panel.m_shijian_normal.visible = false;
			CurrEggId = (int)EggList[0];
			SingletonManagerBase<UserDataManager>.GetInstance().RemoveFirstBoxCurrency();
		}
		EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
		SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.EggUI_Open);
		FUIWindow_EggUI_OpenVO openVO = SingletonManagerBase<FUIPopupManager>.GetInstance().GetWindowById<FUIWindow_EggUI_OpenVO>(FUIWindowId.EggUI_Open);

		// The popup is shown first, then fetched by id to start its coroutine. GetWindowById must
		// find the instance that ShowPopup just opened.
		openVO.PlayCoroutine();
	}


	private void ShowFreeXH(int consumeId)
	{
		ConsumeInfoPO consumeInfoPO = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);

		int currencyId = consumeInfoPO.value1;
		CurrencyInfoPO currencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().
			GetPrototypeValue<CurrencyInfoPO>(currencyId);
		_fui.m_Btn_daojishi.m_Com.m_icon.icon = UIPackage.GetItemURL(currencyInfoPO.btnIconName[0], currencyInfoPO.btnIconName[1]);
		_fui.m_Btn_daojishi.m_Com.m_title.text = consumeInfoPO.value2.ToString();
	}

	/// <summary>
	/// 初始化官方免费蛋
	/// </summary>
	private void InitFreeBox()
	{
		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			Debug.Log("box is null");
			return;
		}
		// Only freeboxStamp decides the state here. A time in the future restarts FreeTimer.
		// Otherwise status 2 is set in memory without a save.
		long tmpStamp = box.freeboxStamp - BXDateUtil.CurrentUnixMs();
		Debug.Log("时间间隔：" + tmpStamp);
		//官方免费蛋，非空闲状态
		if (tmpStamp > 0)
		{
			if (freeCoroutine != null)
			{
				StopCoroutine(freeCoroutine);
			}
			freeCoroutine = StartCoroutine(FreeTimer(tmpStamp / 1000f));
			SetFreeBoxStatus(false);
		}
		else
		{
			SetFreeBoxStatus(true);
			box.freeboxstatus = 2;
		}
	}


	private void SetFreeBoxStatus(bool flag)
	{
		if (flag)
		{
			// The button layout waits on the ad check. If no ad is ready, the paid button shows
			// instead of the free one.
			SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, result => {
				if (result)
				{
					_fui.m_Btn_lijidakai1.visible = true;
					_fui.m_Btn_daojishi.visible = false;
					_fui.m_shijian_free.visible = false;
					_fui.m_Btn_lijidakai1.t_tishi.Play(-1, 0, null);
				}
				else
				{
					_fui.m_Btn_lijidakai1.visible = false;
					_fui.m_Btn_daojishi.visible = true;
					_fui.m_shijian_free.visible = false;
				}
			});
		}
		else
		{
			_fui.m_Btn_lijidakai1.visible = false;
			_fui.m_Btn_daojishi.visible = true;
			_fui.m_shijian_free.visible = true;
		}
	}

	/// <summary>
	/// 打开免费宝箱
	/// </summary>
	/// <param name="callBack"></param>
	private void OpenFreeBox(FUIEventCallBack callBack)
	{
		// Only EggGuard blocks this. EggMachineGuard stays set through the whole open and is
		// cleared in NotifEggMove, or earlier if there is no SBox, the machine is not ready, or
		// the ad fails.
		if (EggGuard)
		{
			return;
		}
		EggMachineGuard = true;
		Global.movieclickeggmachine();

		SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
		if (box == null)
		{
			EggMachineGuard = false;
			Debug.Log("box is null");
			return;
		}

		if (box.freeboxstatus == 2)
		{
			Global.movieclickeggnum();
			//引导状态
			if (TeachManager.IsTeach())
			{
				currentEgg = 1;
				SubFreeEgg();

				// Set and saved right after SubFreeEgg starts its transitions. So the InitFreeBox
				// that runs at the end of that chain sees the new stamp and starts the countdown.
				box.freeboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000;
				SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
				_fui.m_Btn_lijidakai1.t_tishi.Stop();
			}
			else
			{
				// The lock stays set while the ad plays and is cleared by NotifEggMove after the
				// egg is opened, or here when the ad is declined or fails.
				SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.free_open_egg, (type, desc) =>
				{

					if (type == 1)
					{
						currentEgg = 1;
						SubFreeEgg();

						box.freeboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000;
						SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
						_fui.m_Btn_lijidakai1.t_tishi.Stop();
						Global.videoopeneggmachinenum();
					}
					else
					{
						EggMachineGuard = false;
						Global.stopvideoopeneggmachinenum();
					}
				});

			}

		}
		else
		{
			EggMachineGuard = false;
		}
		// The tutorial hook and the statistics run on every tap past the guard, including when the
		// machine is not ready or the ad is still playing.
		SingletonManagerBase<TeachManager>.GetInstance().EggOpenBuyFreeBtn(this);

		Global.StatisticsOpenEggFree();
		Global.StatisticsOpenEggTotal();
		Global.StatisticsOpenEggFreeTotal();
	}

	private void SubFreeEgg()
	{
		// Draws CurrEggId first, so the shaking egg and the later popup show the drawn egg.
		AddNormalRandom();
		CurrencyInfoPO currencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(CurrEggId);

		_fui.m_Com_niudanji.m_shake_egg.icon = UIPackage.GetItemURL(currencyInfoPO.btnIconName[0], currencyInfoPO.btnIconName[1]);
		_fui.m_mask.visible = true;
		// Three transitions run one after another. The mask stays visible until the last one
		// finishes. That final step marks the machine as used, restarts its countdown, and opens
		// the popup through OpenNow(true).
		_fui.m_Com_niudanji.t_dakai1.Play(() =>
		{
			EffectBase effectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_eag1);
			effectBase.ReStart(true);

			GoWrapper effectwrapper = new GoWrapper(effectBase.gameObject);

			_fui.m_Com_niudanji.m_effect.SetNativeObject(effectwrapper);

			_fui.m_Com_niudanji.t_open.Play(() =>
			{
				_fui.m_Com_niudanji.t_shake.Play(() =>
				{
					_fui.m_mask.visible = false;
					SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
					if (box == null)
					{
						Debug.Log("box is null");
						return;
					}
					box.freeboxstatus = 1;
					Debug.Log("过期时间：" + DateTime.Now.AddMinutes(Global.GetConstants().freeboxCD));
					SetFreeBoxStatus(false);
					InitFreeBox();
					OpenNow(true);
				});
			});
		});
	}

	private void Event_FreeBuy(FUIEventCallBack callBack)
	{
		
		if (EggGuard)
		{
			return;
		}
		EggMachineGuard = true;
		// The diamondboxXH consume is charged at its configured price. This path does not move
		// freeboxStamp, so a running countdown continues.
		bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().diamondboxXH);
		Debug.Log("result:" + result);
		if (result)
		{
			SubFreeEgg();
			Buy_open_machine();

			Global.StatisticsOpenEggTotal();
			Global.StatisticsOpenEggMo();
			Global.buygashapon();
		}
		else
		{
			if (Global.IsPayVersion())
			{
				FUIWindow_juesekubaoVO juesekubaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
				juesekubaoVO.targetCurrencyType = 3;
				Debug.Log("余额不足~");
			}
			else
			{
				Global.TextPopupBox("超能卡不足！");
			}
			EggMachineGuard = false;
		}
	}

	private void AddNormalRandom()
	{
		// EggList and EggListProb are paired by index. The weight at position i belongs to id i.
		List<int> newIds = Global.GetConstants().EggList;
		List<float> probabilityValue = Global.GetConstants().EggListProb;
		AwardIdList.Clear();
		CurrEggId = RandomItem(newIds, probabilityValue);
	}

	private int RandomItem(List<int> list, List<float> listp)
	{
		return list[Inder(listp)];
	}

	/// <summary>
	/// Picks an index with chance in proportion to its weight. For weights [1,3], the total is 4. A
	/// point of 2.5 is not below 1, so it becomes 1.5, which is below 3, and index 1 is chosen. The
	/// float Range can return the total itself, and the final return covers that case. With no
	/// weights, it returns -1.
	/// </summary>
	private int Inder(List<float> ProbabilityValue)
	{
		float total = 0f;
		for (int i = 0; i < ProbabilityValue.Count; i++)
		{
			total += ProbabilityValue[i];
		}

		float point = UnityEngine.Random.Range(0f, total);
		for (int i = 0; i < ProbabilityValue.Count; i++)
		{
			if (point < ProbabilityValue[i])
			{
				return i;
			}
			point -= ProbabilityValue[i];
		}
		return ProbabilityValue.Count - 1;
	}



	private void Exit(FUIEventCallBack callBack)
	{
		Debug.Log("close this");
		SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
	}

	private void OnOpenThis(Notification notify)
	{
		// The notification's object must be a boxed FUIInterfaceId. It is stored as the screen to
		// return to, which is Home until this runs.
		FUIInterfaceId openId = (FUIInterfaceId)notify.Object;
		origin = openId;
	}

	private void BackInterface(FUIEventCallBack callBack)
	{
		if (isBackInterface)
		{
			return;
		}
		// Latched so repeated taps navigate only once. ReStart clears it on the next show.
		isBackInterface = true;

		if (Global.IsIOSPlatform())
		{
			int v = UnityEngine.Random.Range(0, 100);
			// ResultToHomeAdOdds is read as a percentage, because v falls in 0–99. For example,
			// odds of 30 play the ad when v is 0–29. The ad does not delay the change of screen
			// below.
			if (v < SingletonManagerBase<ADManager>.GetInstance().ResultToHomeAdOdds)
			{
				SingletonManagerBase<ADManager>.GetInstance().PlayVideo(ADManager.ADID.result_to_home, (type, desc) =>
				{
					Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
				});
			}
		}

		if (origin != FUIInterfaceId.None)
		{
			Global.ChangeInterface(origin);
		}
	}

	private void Refuse(FUIEventCallBack callBack)
	{
		SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
	}

	/**
	 * 行为统计，由于在FUIwindow上不方便统计打开次数，暂时放在此地。
	 */
	private void Activity_egg_normal()
	{
		BXStatisticsManage.Instance.Event("Activity_egg_normal");
	}

	private void Free_open_normal()
	{
		BXStatisticsManage.Instance.Event("Free_open_normal");
	}

	private void Buy_open_normal()
	{
		BXStatisticsManage.Instance.Event("Buy_open_normal");
	}

	private void Buy_open_machine()
	{
		BXStatisticsManage.Instance.Event("Buy_open_machine");
	}




	/// <summary>
	/// Loads the package, then creates the view and adds it to the root. It attaches this component
	/// to the view's GameObject and binds the view through SetWindow before returning.
	/// </summary>
	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_EggUI com = UI_EggUI.CreateInstance();
		GRoot.inst.AddChild(com);

		FUIWindow_EggUIVO vo = com.displayObject.gameObject.AddComponent<FUIWindow_EggUIVO>();
		vo.SetWindow(com);
		return vo;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_EggUI)window;
	}
}
