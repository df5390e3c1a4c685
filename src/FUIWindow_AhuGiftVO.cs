/*
 * Runs a gift popup that shows one gift's character model next to a second model. From it the user
 * can buy the gift, close it, or start a timed trial run of the character, with or without an ad.
 * Each opening goes ReStart, then Initialize, then Load. Initialize reads the first gift from
 * PlayerGiftManager. Load builds both models and chains two delayed steps that end in the
 * attribute panels appearing. While the popup is open, OnUpdate keeps the trial buttons in step
 * with the remaining demo time on iOS and Android. A purchase goes through PayManager and, on
 * success, grants the awards and fires the optional callbacks.
 */
using DG.Tweening;
using FairyGUI;
using game;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_AhuGiftVO : FUIWindowBase
{
	/// <summary>
	/// Set by the first close click so that ClosePopup and FailHandler run only once per showing;
	/// ReStart clears it.
	/// </summary>
	private bool closeGuard;
	/// <summary>
	/// Character id of the current gift. Initialize writes it, and the ad callback, OnUpdate and
	/// SetStateOfAndroid read it.
	/// </summary>
	private int ahuId;
	/// <summary>
	/// Written as scratch values by each TimeFormat call.
	/// </summary>
	private int hour;
	private int minute1;
	private int second;
	private int millisecond;
	/// <summary>
	/// Pooled prefab handle for the character model; UnloadIfNeeded returns it to ResPrefabManager
	/// and nulls it.
	/// </summary>
	private ResPrefabId hero;
	private GoWrapper wrapper;
	private Animator anim;
	private Animator ahuAnim;
	private GoWrapper ahuWrapper;
	private ResPrefabId ahuRes;
	/// <summary>
	/// Receives the bought character id after a successful purchase, then is cleared so it fires at
	/// most once.
	/// </summary>
	public Action<int> ChangeRoleHandler;
	/// <summary>
	/// Given to the reward tip as its close handler after a successful purchase.
	/// </summary>
	public Action SuccessHandler;
	/// <summary>
	/// Invoked by the first close click, then cleared.
	/// </summary>
	public Action FailHandler;
	/// <summary>
	/// Invoked by Gain once the awards are granted, then cleared.
	/// </summary>
	public Action handler;

	protected UI_AhuGift _fui;

	private float defaultWidth = 800f;

	public FUIWindow_AhuGiftVO()
	{
	}

	public override void InitOnAwake()
	{
		base.InitOnAwake();
		// Both close buttons share OnCloseButtonClick. The two trial buttons map to the ad path
		// and the direct path.
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_guanbi, new CustomEventDelegate(OnCloseButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_dakai, new CustomEventDelegate(OnBuyButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_iosGuanbi_2, new CustomEventDelegate(OnCloseButtonClick), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_iosMianfei_1, new CustomEventDelegate(RunWithAd), null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_content.m_Btn_iosMianfei_2, new CustomEventDelegate(RunWithNotAd), null);
	}

	/// <summary>
	/// Plays a rewarded video. Callback type 1 spends one try, records the try state, saves the
	/// player and starts the run through RunWithNotAd. Any other type shows a box with the
	/// description whose confirm calls RunWithAd again, so the user can retry until a video
	/// completes.
	/// </summary>
	public void RunWithAd(FUIEventCallBack callback)
	{
		SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.tryPlayer_video, delegate(int type, string desc)
		{
			UnityEngine.Debug.Log("------------HelpMe AD:" + type + "|desc:" + desc);
			Global.trialheroclickmovie1();
			if (type == 1)
			{
				SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(ahuId);
				player.tryCount--;
				Global.SetPlayerTryState(ahuId, 3, 3);
				SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
				SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
				RunWithNotAd(null);
				Global.trialherosumovie1();
			}
			else
			{
				Global.GoOnVideoPopupBox(desc, delegate
				{
					RunWithAd(null);
				});
				Global.trialherodemovie1();
			}
		});
	}

	/// <summary>
	/// Starts a trial run with the gift's character. It does no cost or try check of its own.
	/// </summary>
	public void RunWithNotAd(FUIEventCallBack callback)
	{
		List<PlayerGiftInfoPO> giftWithPet = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftWithPet();
		// Expects at least one gift entry; an empty list makes the indexer throw.
		PlayerGiftInfoPO playerGiftInfoPO = giftWithPet[0];
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		int playerId = playerGiftInfoPO.playerId;
		// The same id goes into three Constant fields and into the saved user's selected hero.
		Constant.Select_HeroId = playerId;
		Constant.resultPlayerId = playerId;
		Constant.ResultUITryHeroId = playerId;
		user.selectHeroId = playerId;
		SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
		SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.Select_HeroId);
		SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
		// The delayed switch runs on the CoroutineManger singleton rather than on this window.
		SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(DelayRun());
	}

	private IEnumerator DelayRun()
	{
		yield return new WaitForSeconds(0.5f);
		ResetRunGame();
	}

	/// <summary>
	/// Switches to the game interface. It posts a sky change only when the default home's prototype
	/// exists, then enters the game with that home id whether or not the prototype was found.
	/// </summary>
	private void ResetRunGame()
	{
		Global.ChangeInterface(FUIInterfaceId.Game);
		int defHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
		HomeInfoPO homeInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(defHomeId);
		if (homeInfo != null)
		{
			NotificationCenter.DefaultCenter().PostNotification("change_sky_level", homeInfo.skyBackgoundId);
		}
		GameManager.MenuToGame(defHomeId);
	}

	/// <summary>
	/// Clears the close guard before rebuilding. The attribute panels are hidden at alpha 0 so that
	/// delayPlayUI can bring them in with t_shuxing_in.
	/// </summary>
	public override void ReStart()
	{
		base.ReStart();
		closeGuard = false;
		Initialize();
		Global.giftpetsuinum();
		_fui.m_content.m_Com_shuxing_1.alpha = 0f;
		_fui.m_content.m_Com_shuxing_2.alpha = 0f;
		_fui.m_content.m_Com_shuxing_1.visible = false;
		_fui.m_content.m_Com_shuxing_2.visible = false;
	}

	private void SetupAndroidScatter()
	{
		_fui.m_content.m_Btn_guanbi.visible = false;
	}

	/// <summary>
	/// Starts with the price text and the buy and close buttons hidden. The price is the pay
	/// description cut at its first '.', so "6.00" shows as "6".
	/// </summary>
	public void Initialize()
	{
		_fui.m_content.m_Text_tejia.visible = false;
		_fui.m_content.m_lb_tejia.visible = false;
		_fui.m_content.m_Btn_dakai.visible = false;
		_fui.m_content.m_Btn_guanbi.visible = false;
		List<PlayerGiftInfoPO> giftWithPet = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftWithPet();
		PlayerGiftInfoPO playerGiftInfoPO = giftWithPet[0];
		PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(playerGiftInfoPO.payId);
		ahuId = playerGiftInfoPO.playerId;
		string text = Global.GetPayInfoDesc(payInfo).Split('.')[0];
		_fui.m_content.m_Text_tejia.text = text;
		_fui.m_content.m_Btn_dakai.m_title.text = "立即购买";
		Load(playerGiftInfoPO.playerId);
		SetupAndroidScatter();
		// Both trial buttons sit at the same spot, and the branches below make only one of them
		// visible.
		_fui.m_content.m_Btn_iosMianfei_1.SetXY(250f, 1081f);
		_fui.m_content.m_Btn_iosMianfei_2.SetXY(250f, 1081f);
		// A remaining demo time of 0 means no trial is running. In that case the start button
		// shows, grayed and untouchable when CanTryPlayer refuses. Otherwise the countdown button
		// shows.
		if (Global.IsIOSPlatform() || Global.IsAndroidPlatform())
		{
			long playerDemoTimeSecondInfo = Global.getPlayerDemoTimeSecondInfo(playerGiftInfoPO.playerId);
			if (playerDemoTimeSecondInfo == 0)
			{
				_fui.m_content.m_Btn_iosMianfei_1.visible = true;
				_fui.m_content.m_Btn_iosMianfei_2.visible = false;
				if (Global.CanTryPlayer(playerGiftInfoPO.playerId))
				{
					_fui.m_content.m_Btn_iosMianfei_1.grayed = false;
					_fui.m_content.m_Btn_iosMianfei_1.touchable = true;
				}
				else
				{
					_fui.m_content.m_Btn_iosMianfei_1.grayed = true;
					_fui.m_content.m_Btn_iosMianfei_1.touchable = false;
				}
			}
			else
			{
				_fui.m_content.m_Btn_iosMianfei_1.visible = false;
				_fui.m_content.m_Btn_iosMianfei_2.visible = true;
			}
		}
	}

	/// <summary>
	/// Android only, called every frame. A running trial shows just the countdown. With no trial
	/// running, tries left show just the start button; with none left, the price, buy and close
	/// controls appear instead.
	/// </summary>
	private void SetStateOfAndroid()
	{
		if (Global.IsAndroidPlatform())
		{
			long playerDemoTimeSecondInfo = Global.getPlayerDemoTimeSecondInfo(ahuId);
			if (playerDemoTimeSecondInfo > 0)
			{
				_fui.m_content.m_Text_tejia.visible = false;
				_fui.m_content.m_lb_tejia.visible = false;
				_fui.m_content.m_Btn_dakai.visible = false;
				_fui.m_content.m_Btn_guanbi.visible = false;
				_fui.m_content.m_Btn_iosMianfei_1.visible = false;
				_fui.m_content.m_Btn_iosMianfei_2.visible = true;
				// The remaining time is divided by 1000 before formatting, so 90500 becomes 90.5
				// and shows "00:01:30".
				_fui.m_content.m_Btn_iosMianfei_2.m_cooldown.text = TimeFormat(playerDemoTimeSecondInfo / 1000f);
			}
			else
			{
				SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(ahuId);
				if (player.tryCount > 0)
				{
					_fui.m_content.m_Btn_iosMianfei_1.visible = true;
					_fui.m_content.m_Btn_iosMianfei_2.visible = false;
					_fui.m_content.m_Text_tejia.visible = false;
					_fui.m_content.m_lb_tejia.visible = false;
					_fui.m_content.m_Btn_dakai.visible = false;
					_fui.m_content.m_Btn_guanbi.visible = false;
				}
				else
				{
					_fui.m_content.m_Btn_iosMianfei_1.visible = false;
					_fui.m_content.m_Btn_iosMianfei_2.visible = false;
					_fui.m_content.m_Text_tejia.visible = true;
					_fui.m_content.m_lb_tejia.visible = true;
					_fui.m_content.m_Btn_dakai.visible = true;
					_fui.m_content.m_Btn_guanbi.visible = true;
				}
			}
		}
	}

	/// <summary>
	/// In the iOS branch each change is guarded by the button's current visible, grayed or
	/// touchable state, so properties are written only when the state flips.
	/// </summary>
	protected override void OnUpdate()
	{
		base.OnUpdate();
		if (!Global.IsIOSPlatform() && !Global.IsAndroidPlatform())
		{
			return;
		}
		if (Global.IsIOSPlatform())
		{
			long playerDemoTimeSecondInfo = Global.getPlayerDemoTimeSecondInfo(ahuId);
			if (playerDemoTimeSecondInfo > 0)
			{
				if (_fui.m_content.m_Btn_iosMianfei_1.visible)
				{
					_fui.m_content.m_Btn_iosMianfei_1.visible = false;
					_fui.m_content.m_Btn_iosMianfei_2.visible = true;
				}
				_fui.m_content.m_Btn_iosMianfei_2.m_cooldown.text = TimeFormat(playerDemoTimeSecondInfo / 1000f);
			}
			else
			{
				if (_fui.m_content.m_Btn_iosMianfei_2.visible)
				{
					_fui.m_content.m_Btn_iosMianfei_1.visible = true;
					_fui.m_content.m_Btn_iosMianfei_2.visible = false;
				}
				if (Global.CanTryPlayer(ahuId))
				{
					if (_fui.m_content.m_Btn_iosMianfei_1.grayed)
					{
						_fui.m_content.m_Btn_iosMianfei_1.grayed = false;
						_fui.m_content.m_Btn_iosMianfei_1.touchable = true;
					}
				}
				else if (_fui.m_content.m_Btn_iosMianfei_1.touchable)
				{
					_fui.m_content.m_Btn_iosMianfei_1.grayed = true;
					_fui.m_content.m_Btn_iosMianfei_1.touchable = false;
				}
			}
		}
		// SetStateOfAndroid does nothing off Android, so on iOS only the branch above applies.
		SetStateOfAndroid();
	}

	/// <summary>
	/// Truncates to whole seconds, and hours are not wrapped at 24. For example, 3725.9 gives 1 h,
	/// 2 min, 5 s, shown as "01:02:05"; D2 pads to at least two digits, so 100 hours prints "100".
	/// </summary>
	public string TimeFormat(float timeSpend)
	{
		hour = (int)timeSpend / 3600;
		minute1 = ((int)timeSpend - hour * 3600) / 60;
		second = (int)timeSpend - hour * 3600 - minute1 * 60;
		millisecond = (int)((timeSpend - (int)timeSpend) * 1000f);
		return $"{hour:D2}:{minute1:D2}:{second:D2}";
	}

	/// <summary>
	/// Releases any previous models first, so reopening does not stack them. Both models get scale
	/// 200, yaw 180 and z 500; the second is prefab id 2. After that, delayPlay runs PlayDeter at
	/// 0.5 s, and PlayDeter starts a 4 s wait, so the panels appear about 4.5 s after loading.
	/// </summary>
	public void Load(int roleId)
	{
		UnloadIfNeeded();
		PlayerInfoPO playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(roleId);
		hero = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(playerInfo.resId);
		hero.obj.transform.localScale = new Vector3(200f, 200f, 200f);
		hero.obj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		hero.obj.transform.localPosition = new Vector3(0f, 0f, 500f);
		wrapper = new GoWrapper(hero.obj);
		_fui.m_content.m_Com_modle.SetNativeObject(wrapper);
		anim = hero.obj.GetComponentInChildren<Animator>();
		ahuRes = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(2);
		ahuRes.obj.transform.localScale = new Vector3(200f, 200f, 200f);
		ahuRes.obj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		ahuRes.obj.transform.localPosition = new Vector3(0f, 0f, 500f);
		ahuWrapper = new GoWrapper(ahuRes.obj);
		_fui.m_content.m_Com_modle_ahu.SetNativeObject(ahuWrapper);
		// Looks only on the root object, unlike the character's animator above. If no Animator is
		// there, no intro clip plays.
		ahuAnim = ahuRes.obj.GetComponent<Animator>();
		if (ahuAnim != null)
		{
			ahuAnim.Play("pest_gift_show");
		}
		StartCoroutine(delayPlay());
	}

	/// <summary>
	/// Detaches the wrappers before the objects go back to ResPrefabManager, then nulls every
	/// reference, so a second call does nothing.
	/// </summary>
	private void UnloadIfNeeded()
	{
		if (wrapper != null && wrapper.wrapTarget != null)
		{
			wrapper.wrapTarget = null;
		}
		if (ahuWrapper != null && ahuWrapper.wrapTarget != null)
		{
			ahuWrapper.wrapTarget = null;
		}
		if (hero != null)
		{
			SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(hero.obj);
			hero = null;
			anim = null;
		}
		if (ahuRes != null)
		{
			SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(ahuRes.obj);
			ahuRes = null;
			ahuAnim = null;
		}
	}

	/// <summary>
	/// Models are released before the base teardown.
	/// </summary>
	public override void DisposeWindow()
	{
		UnloadIfNeeded();
		base.DisposeWindow();
	}

	private IEnumerator delayPlay()
	{
		yield return new WaitForSeconds(0.5f);
		PlayDeter();
	}

	public void PlayDeter()
	{
		if (anim != null)
		{
			anim.Play("hero_giftshow03");
		}
		StartCoroutine(delayPlayUI());
	}

	private IEnumerator delayPlayUI()
	{
		yield return new WaitForSeconds(4f);
		_fui.m_content.m_Com_shuxing_1.visible = true;
		_fui.m_content.m_Com_shuxing_2.visible = true;
		_fui.m_content.t_shuxing_in.Play();
	}

	/// <summary>
	/// The ids are captured before the asynchronous Pay call. Result 1 grants the awards, closes
	/// the popup, shows the reward tip and fires ChangeRoleHandler. Results 0 and 2 do nothing, so
	/// the popup stays open.
	/// </summary>
	private void OnBuyButtonClick(FUIEventCallBack callback)
	{
		List<PlayerGiftInfoPO> giftWithPet = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGiftWithPet();
		PlayerGiftInfoPO gift = giftWithPet[0];
		PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(gift.payId);
		string pid = gift.payId;
		int playerId = gift.playerId;
		SingletonManagerBase<PayManager>.GetInstance().Pay(pid, delegate(int result)
		{
			switch (result)
			{
			case 1:
				Gain(pid, payInfo.awardIds, playerId);
				SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
				FUIWindow_RewardTipsVO fUIWindow_RewardTipsVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
				fUIWindow_RewardTipsVO.Initialize(payInfo.awardIds, "获得[color=#FF0000]" + gift.desc1 + gift.desc2 + "[/color]和以下物品：[color=#FF0000]宠物阿虎", null);
				fUIWindow_RewardTipsVO.CloseHandler = SuccessHandler;
				if (ChangeRoleHandler != null)
				{
					ChangeRoleHandler(playerId);
					ChangeRoleHandler = null;
				}
				Global.StatisticsByPifu(playerId);
				break;
			case 0:
				break;
			case 2:
				break;
			}
		});
	}

	/// <summary>
	/// Hides the attribute panels before closing, and FailHandler runs at most once per showing.
	/// </summary>
	private void OnCloseButtonClick(FUIEventCallBack callback)
	{
		if (!closeGuard)
		{
			closeGuard = true;
			_fui.m_content.m_Com_shuxing_1.visible = false;
			_fui.m_content.m_Com_shuxing_2.visible = false;
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
			if (FailHandler != null)
			{
				FailHandler();
				FailHandler = null;
			}
		}
	}

	/// <summary>
	/// Grants each award id in list order, so a repeated id is granted twice. Currency is saved
	/// once after the loop, then the gift data is refreshed and the home screen is notified before
	/// handler runs.
	/// </summary>
	private void Gain(string payId, List<int> awardIds, int playerId)
	{
		for (int i = 0; i < awardIds.Count; i++)
		{
			SingletonManagerBase<AwardManager>.GetInstance().Award(awardIds[i]);
		}
		SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
		SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
		NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
		if (handler != null)
		{
			handler();
			handler = null;
		}
	}

	/// <summary>
	/// Adds the package, creates the component under GRoot, attaches this behaviour to its
	/// GameObject and binds it through SetWindow before returning.
	/// </summary>
	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_AhuGift uI_AhuGift = UI_AhuGift.CreateInstance();
		GRoot.inst.AddChild(uI_AhuGift);
		FUIWindow_AhuGiftVO fUIWindow_AhuGiftVO = uI_AhuGift.displayObject.gameObject.AddComponent<FUIWindow_AhuGiftVO>();
		fUIWindow_AhuGiftVO.SetWindow(uI_AhuGift);
		return fUIWindow_AhuGiftVO;
	}

	/// <summary>
	/// The cast throws if the component is not a UI_AhuGift.
	/// </summary>
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_AhuGift)window;
	}
}
