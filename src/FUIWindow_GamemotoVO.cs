/*
 * Popup listing motor gift items. InitOnAwake builds one UI_motorItem per motor from
 * PlayerGiftManager and binds its buttons by index. Buying pays through PayManager and, on
 * success, grants the motor and opens the new-items popup. Trying selects the motor: directly on
 * iOS, or after a rewarded ad elsewhere. It then resumes a paused run, or starts a run from the
 * menu on iOS. handler and closeHandler are one-shot callbacks that are cleared after invoking.
 * Coroutines drive an alternating jump animation and per-item cooldown countdowns.
 */
using FairyGUI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game;

public class FUIWindow_GamemotoVO : FUIWindowBase
{
    /// <summary>
    /// Static, so every instance shares it. Both try paths set it, and it is cleared again only
    /// when the game is paused; in that case the user is also marked with isMotorShiwan = 1.
    /// </summary>
    public static bool isTryButtonClick = false;

	private bool closeGuard;

	private long totalTryTime;

	public System.Action handler;

	public System.Action closeHandler;

	/// <summary>
	/// At most one random-animation coroutine runs at a time, because RandomAnimIfNeeded stops the
	/// previous one before starting another.
	/// </summary>
	private UnityEngine.Coroutine randomAnimCor;

	/// <summary>
	/// hour, minute1, second and millisecond hold the parts computed by the last TimeFormat call;
	/// each call overwrites them.
	/// </summary>
	private int hour;

	private int minute1;

	private int second;

	private int millisecond;

	protected game.UI_Gamemoto _fui;

	public FUIWindow_GamemotoVO()
	{
	}

	public override void InitOnAwake()
	{
		base.InitOnAwake();
		Initialize();
	}

	public override void ReStart()
	{
		base.ReStart();
		// tickGuard is cleared for every item on each restart, so StartTickIfNeeded can start a
		// fresh countdown for it.
		for (int i = 0; i < _fui.m_tanchaung.m_giftList.numChildren; i++)
		{
			UI_motorItem motorItem = _fui.m_tanchaung.m_giftList.GetChildAt(i) as UI_motorItem;
			motorItem.tickGuard = false;
		}
		SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(2201);
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		// The first child is forced into buy mode: tick and try are hidden, while buy and
		// iosMianfei_1 are shown. The list needs at least one child here.
		UI_motorItem firstItem = _fui.m_tanchaung.m_giftList.GetChildAt(0) as UI_motorItem;
		firstItem.m_tick.visible = false;
		firstItem.m_tryButton.visible = false;
		firstItem.m_buyButton.visible = true;
		firstItem.m_Btn_iosMianfei_1.visible = true;
		firstItem.m_Btn_iosMianfei_2.visible = false;
    }

	/// <summary>
	/// isAndroid is true on any platform that is not iOS. Each branch hides the close button
	/// belonging to the other platform: m_Btn_iosGuanbi_2 off iOS, m_Btn_guanbi on iOS.
	/// </summary>
	private void SetupAndroidScatter(UI_motorItem libao, bool isAndroid)
	{
		if (isAndroid)
		{
			libao.m_Btn_iosMianfei_1.visible = false;
			libao.m_Btn_iosMianfei_2.visible = false;
			libao.m_Btn_iosGuanbi_2.visible = false;
		}
		else
		{
			libao.m_Btn_guanbi.visible = false;
		}
	}

	public void Initialize()
	{
		List<MotorInfoPO> motors = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetMotors();
		for (int i = 0; i < motors.Count; i++)
		{
			UI_motorItem motorItem = UI_motorItem.CreateInstance();
			_fui.m_tanchaung.m_giftList.AddChild(motorItem);
			motorItem.Initialize(motors[i]);
			// Index i is the event array key. The buy and try bindings carry the item itself as
			// callback.data, and the close bindings carry nothing. m_Btn_iosMianfei_1 leads to the
			// try path.
			SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(motorItem.m_buyButton, i, OnBuyButtonClick, motorItem);
			SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(motorItem.m_tryButton, i, OnTryButtonClick, motorItem);
			SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(motorItem.m_Btn_guanbi, i, OnCloseButtonClick);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(motorItem.m_Btn_iosGuanbi_2, i, OnCloseButtonClick);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(motorItem.m_Btn_iosMianfei_1, i, OnTryButtonClick, motorItem);
			SetupAndroidScatter(motorItem, !Global.IsIOSPlatform());
		}
		closeGuard = false;
		// RenderListItem restarts the jump animation coroutine for each item the list renders.
		_fui.m_tanchaung.m_giftList.itemRenderer = RenderListItem;
	}

	/// <summary>
	/// Hides every child, then reinitialises and shows the first motors.Count children in order.
	/// For example, motors with ids [A, B, C] and moid = C become [C, A, B], so child 0 shows C.
	/// With the default -1 the order is unchanged.
	/// </summary>
	public void SetupVisible(int moid = -1)
	{
		for (int i = 0; i < _fui.m_tanchaung.m_giftList.GetChildren().Length; i++)
		{
			_fui.m_tanchaung.m_giftList.GetChildAt(i).visible = false;
		}
		List<MotorInfoPO> motors = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetMotors();
		if (moid != -1)
		{
			MotorInfoPO motorInfo = null;
			for (int j = 0; j < motors.Count; j++)
			{
				if (moid == motors[j].id)
				{
					motorInfo = motors[j];
					motors.RemoveAt(j);
					break;
				}
			}
			motors.Insert(0, motorInfo);
		}
		for (int k = 0; k < motors.Count; k++)
		{
			UI_motorItem motorItem = _fui.m_tanchaung.m_giftList.GetChildAt(k) as UI_motorItem;
			motorItem.Initialize(motors[k]);
			motorItem.visible = true;
			_fui.m_tanchaung.m_giftList.numItems = motors.Count;
		}
	}

	/// <summary>
	/// payId and motorId are read from the clicked item before paying. In the result callback only
	/// 1 does anything; 0 and 2 leave the popup open with no change.
	/// </summary>
	protected void OnBuyButtonClick(FUIEventCallBack callback)
	{
		UI_motorItem motorItem = callback.data as UI_motorItem;
		string payId = motorItem.payId;
		int moid = motorItem.motorId;
		SingletonManagerBase<PayManager>.GetInstance().Pay(payId, delegate(int result)
		{
			switch (result)
			{
			case 1:
			{
                // The success steps run in this order: grant the motor, fire handler once, open
                // the new-items popup, close this popup, post "u_home_refreshbtn".
                Global.GetedMotor(moid);
                if (handler != null)
				{
					handler();
					handler = null;
				}
				FUIWindow_NewitemsUIVO newItemsWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.NewitemsUI) as FUIWindow_NewitemsUIVO;
				newItemsWindow.Initialize(moid, delegate
				{
					SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresMotorDatas();
					if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause)
					{
						// The same three-step resume (time scale call, Run state, camera
						// SetResume) is used by the try and close paths whenever the game is
						// paused.
						SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
						SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
						SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
					}
				});
				SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
				NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
				break;
			}
			case 0:
				break;
			case 2:
				break;
			}
		});
	}

	/// <summary>
	/// The motor id is written to both SUser.selectMotorId and Constant.Select_MotorId. The user is
	/// saved before handler runs and before the game resumes or starts.
	/// </summary>
	protected void OnTryButtonClick(FUIEventCallBack callback)
	{
		if (Global.IsIOSPlatform())
		{
			UI_motorItem motorItem = callback.data as UI_motorItem;
			string payId = motorItem.payId;
			int motorId = motorItem.motorId;
			isTryButtonClick = true;
			motorItem.t_ONE.Play();
			SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
			user.selectMotorId = motorId;
			Constant.Select_MotorId = motorId;
			// isTryButtonClick was set true just above, so this condition reduces to the paused
			// check.
			if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause && isTryButtonClick)
			{
				user.isMotorShiwan = 1;
				isTryButtonClick = false;
			}
			SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
			if (handler != null)
			{
				handler();
				handler = null;
			}
			if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause)
			{
				SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
				SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
				SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
			}
			else
			{
				// Only the iOS path starts a run from the menu when the game is not paused. It
				// enters the default home, posts its sky background id if that home prototype
				// exists, and switches to the Game interface.
				int defHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
				GameManager.MenuToGame(defHomeId);
				HomeInfoPO homeInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(defHomeId);
				if (homeInfo != null)
				{
					NotificationCenter.DefaultCenter().PostNotification("change_sky_level", homeInfo.skyBackgoundId);
				}
				Global.ChangeInterface(FUIInterfaceId.Game);
			}
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
		}
		else
		{
			// getmotoclickmovie is called before the ad. getmotosumovie follows success (type 1),
			// and getmotodemovie follows failure (type 0).
			Global.getmotoclickmovie();
            SingletonManagerBase<ADManager>.GetInstance().ShowNoCdrAd(ADManager.ADID.tryPlayer_video, delegate(int type, string desc)
            {
                if (type == 1)
                {
                    // The item is read from callback.data inside the ad callback, after the ad has
                    // reported its result.
                    UI_motorItem motorItem = callback.data as UI_motorItem;
                    string payId = motorItem.payId;
                    int motorId = motorItem.motorId;
                    isTryButtonClick = true;
                    motorItem.t_ONE.Play();
                    SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
                    user.selectMotorId = motorId;
                    Constant.Select_MotorId = motorId;
                    if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause && isTryButtonClick)
                    {
                        user.isMotorShiwan = 1;
                        isTryButtonClick = false;
                    }
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
                    if (handler != null)
                    {
                        handler();
                        handler = null;
                    }
                    if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause)
                    {
                        SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
                        SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
                        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
                    }
                    SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
                    Global.getmotosumovie();
                }
                else if (type == 0)
                {
                    // On type 0 the ad's description is shown in a text popup. The popup stays
                    // open and no selection is made.
                    Global.TextPopupBox(desc);
                    Global.getmotodemovie();
                }
            });
		}
	}

	protected void OnCloseButtonClick(FUIEventCallBack callback)
	{
		// closeHandler fires at most once. The popup closes before a paused game is resumed.
		if (closeHandler != null)
		{
			closeHandler();
			closeHandler = null;
		}
		SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
		if (SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Pause)
		{
			SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
			SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
			SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
		}
	}

	private void RenderListItem(int index, GObject obj)
	{
		UI_motorItem libao = obj as UI_motorItem;
		OnScorellEnd(libao);
	}

	private void OnScorellEnd(UI_motorItem libao)
	{
		RandomAnimIfNeeded(libao);
	}

	private void RandomAnimIfNeeded(UI_motorItem libao)
	{
		if (randomAnimCor != null)
		{
			StopCoroutine(randomAnimCor);
			randomAnimCor = null;
		}
		randomAnimCor = StartCoroutine(RAC(libao));
	}

	/// <summary>
	/// Adds Time.deltaTime each frame. Once the total passes 5 seconds it plays hero_motor_jump,
	/// resets, and next time plays hero_motor_jump01, alternating forever until stopped. Because
	/// deltaTime is scaled, a lowered time scale slows the cycle.
	/// </summary>
	private IEnumerator RAC(UI_motorItem libao)
	{
		string hero_motor_jump = "hero_motor_jump";
		string hero_motor_jump01 = "hero_motor_jump01";
		float i = 0f;
		int j = 0;
		while (true)
		{
			i += Time.deltaTime;
			if (i > 5f && j == 0)
			{
				libao.randomAnim(hero_motor_jump);
				i = 0f;
				j++;
			}
			else if (i > 5f && j == 1)
			{
				libao.randomAnim(hero_motor_jump01);
				i = 0f;
				j = 0;
			}
			yield return null;
		}
	}

	public void StartTickIfNeeded(UI_motorItem libao)
	{
		SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(libao.inf.id);
		// cooldownStamp is an absolute time in milliseconds. Once the current time reaches it, the
		// cooldown is over and the try button shows instead of the tick.
		if (BXDateUtil.CurrentMs() - motor.cooldownStamp >= 0)
		{
			libao.m_tryButton.visible = true;
			libao.m_tick.visible = false;
			libao.tickGuard = false;
			return;
		}
		// tickGuard stays true while a Tick coroutine runs for this item, so a second countdown is
		// not started.
		if (libao.tickGuard)
		{
			return;
		}
		libao.m_tryButton.visible = false;
		libao.m_tick.visible = true;
		StartCoroutine(Tick(libao));
	}

	private IEnumerator Tick(UI_motorItem libao)
	{
		libao.tickGuard = true;
		SMotor sm = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(libao.inf.id);
		while (BXDateUtil.CurrentMs() - sm.cooldownStamp < 0)
		{
			// During cooldown the difference is negative. For example, 90500 ms remaining gives
			// -90.5 s, which TimeFormat turns into hour 0, minute -1, second -30, displayed as
			// "00:01:30".
			libao.m_tick.m_cooldown.text = TimeFormat((BXDateUtil.CurrentMs() - sm.cooldownStamp) / 1000f);
			yield return null;
		}
		libao.m_tick.visible = false;
		libao.m_tryButton.visible = true;
		libao.t_ONE.Play();
		SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
		SMotor mo = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(user.selectMotorId);
		// After cooldown, if the user's selected motor is locked, the selection resets to 0 in
		// both places and the user is saved.
		if (mo != null && mo.isLock)
		{
			user.selectMotorId = 0;
			Constant.Select_MotorId = 0;
			SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
		}
		libao.tickGuard = false;
	}

	public string TimeFormat(float timeSpend)
	{
		hour = (int)timeSpend / 3600;
		minute1 = ((int)timeSpend - hour * 3600) / 60;
		second = (int)timeSpend - hour * 3600 - minute1 * 60;
		millisecond = (int)((timeSpend - (int)timeSpend) * 1000f);
		// Mathf.Abs is needed because the countdown passes negative times. Each part keeps the
		// sign of its truncated input, and D2 pads it to two digits.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", Mathf.Abs(hour), Mathf.Abs(minute1), Mathf.Abs(second));
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_Gamemoto window = UI_Gamemoto.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GamemotoVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GamemotoVO>();
		vo.SetWindow(window);
		return vo;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Gamemoto)window;
	}
}
