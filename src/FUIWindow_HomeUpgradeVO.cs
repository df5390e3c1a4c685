/*
 * Runs the home-upgrade screen. ReStart rebuilds one row of five build slots for each unlocked
 * entry of the selected home, wires each slot's buttons to CallUpgrade, and may offer one
 * upgradeable slot for free through a rewarded video. Clicking the next slot pays by ad, by
 * currency, through a purchase popup or with a daily free-build count. Upgrade then saves the new
 * level and score multiplier, and UpgradeAnimation plays the build, particle and score effects
 * before it refreshes the progress bar or unlocks the next home. The one-key purchase runs
 * UpdateActionAll, which raises every remaining slot in turn, while UpgradeGuard makes the click
 * handlers return early until the animation path clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


using DG.Tweening;
using FairyGUI;
using UnityEngine;
using @global;

public class FUIWindow_HomeUpgradeVO : FUIWindowBase
{
					/// <summary>
					/// Number of build slots per entry; an entry's stored level runs from 0 to 5,
					/// and the slot whose index equals the level is the next one to build.
					/// </summary>
					public const int LEVEL_MAX = 5;
					private HomeInfoPO homeInf;
					/// <summary>
					/// Home whose entries are on screen, copied from Constant.Select_HomeId in
					/// ReStart and read by every data lookup afterwards; -1 before the first
					/// ReStart.
					/// </summary>
					private int curHomeId = -1;
					/// <summary>
					/// Rows actually added to the list, in typeId order (position i holds typeId i
					/// + 1); hidden placeholder rows are never stored here.
					/// </summary>
					private List<game.UI_qianghuashengji> entryList = new List<game.UI_qianghuashengji>();
					/// <summary>
					/// True while an upgrade animation runs; set by UpgradeAnimation and
					/// UpdateActionAll, and cleared by SetCurLevelProgressCom when no effect runs,
					/// or at the end of SpawnUpgradeEffect.
					/// </summary>
					private bool UpgradeGuard;
					/// <summary>
					/// Optional "buy all upgrades" row added by CreateEntry; null when the
					/// conditions for showing it are not met.
					/// </summary>
					private game.UI_buyHomeUpgradeMax _btn_upgradeMax;
					/// <summary>
					/// Static, so the slot chosen for a free ad upgrade is shared by every
					/// instance; it is cleared whenever an ad check or ad playback finishes.
					/// </summary>
					public static @global.UI_list_build _freeBuild;
					/// <summary>
					/// Interface to return to on close; the "onOpenup" notification overwrites it
					/// with the screen that opened this one.
					/// </summary>
					private FUIInterfaceId origin = FUIInterfaceId.Home;
					/// <summary>
					/// One-shot latch so BackInterface switches interface only once per opening;
					/// ReStart resets it.
					/// </summary>
					private bool isBackInterface = false;
					protected  game.UI_HomeUpgrade _fui;
		public FUIWindow_HomeUpgradeVO ()
		{

		}

		/// <summary>
		/// Relies on _fui having been assigned by SetWindow. The three lock components share one
		/// handler, and the max-upgrade button starts hidden until ProgressUpdate decides to show
		/// it.
		/// </summary>
		public override void InitOnAwake ()
		{
			NotificationCenter.DefaultCenter ().AddObserver (this, new NotificationCenter.NotificationHandler (NotifUpdateCurrent), "ui_refresh_currency");
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_ding.m_Btn_guanbi, BackInterface);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_ding.m_BJ_daojushuru1.m_Btn_goumai, PopPayUI);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_Btn_teach_sc_xiaohao, TeachUpgradeSC);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_AnyTouch, OnBlankClick);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_Btn_upgradeMax, BuyUpgradeMax);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_Com_lock, OnClickGotoNextLevel);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_Com_lock_2, OnClickGotoNextLevel);
			SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_fui.m_Com_lock_3, OnClickGotoNextLevel);
			NotificationCenter.DefaultCenter ().AddObserver (this, new NotificationCenter.NotificationHandler (OnOpenThis), "onOpenup");
			_fui.m_Btn_upgradeMax.visible = false;
			_fui.m_ding.m_ding.visible = true;
		}

				public override void ReAwake ()
		{

		}

		/// <summary>
		/// Reached from SetWindow once _fui is assigned, so the top-bar setup below always has its
		/// component.
		/// </summary>
		private void OnInitWindow ()
		{
			Init ();
		}

		/// <summary>
		/// Binds the three top-bar slots to gold, firecracker and diamond; only the firecracker
		/// slot gets the true flag.
		/// </summary>
		private void Init ()
		{
			_fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency (Currency.Gold, false);
			_fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency (Currency.Firecracker, true);
			_fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency (Currency.Diamond, false);
		}

		/// <summary>
		/// Unregisters both buttons of all five slots in every tracked row before the rows are
		/// dropped, so CreateEntry can rebuild without leaving old registrations. The list is
		/// cleared here, so a second call does nothing to the rows.
		/// </summary>
		private void RemoveBtnEvent ()
		{
			for (int i = 0; i < entryList.Count; i++) {
				game.UI_qianghuashengji com = entryList [i];
				com.ReleaseChildEffect ();
				for (int j = 0; j < LEVEL_MAX; j++) {
					SingletonManagerBase<FUIEventManager>.GetInstance ().ReleseBtn (com.GetCurrBtn (j));
					SingletonManagerBase<FUIEventManager>.GetInstance ().ReleseBtn (com.GetCurrFreeBtn (j));
				}
			}
			entryList.Clear ();
			if (_btn_upgradeMax != null) {
				SingletonManagerBase<FUIEventManager>.GetInstance ().ReleseBtn (_btn_upgradeMax);
				_btn_upgradeMax = null;
			}
		}

		/// <summary>
		/// The first row is used as the tutorial target; the List indexer throws if CreateEntry has
		/// not added any row yet.
		/// </summary>
		public game.UI_qianghuashengji GetTeachType ()
		{
			// 默认只有一种类型
			return entryList [0];
		}

		// 销毁窗口
		public override void DisposeWindow ()
		{
			// Events are released before RemoveChildren disposes the components, while the row
			// objects can still be reached through entryList.
			RemoveBtnEvent ();
			_fui.m_listCom.m_List.RemoveChildren (0, -1, true);
			base.DisposeWindow ();
		}

		/// <summary>
		/// Order matters: curHomeId must be set before CreateEntry and the later lookups read it.
		/// The progress call uses no animation, so it also clears UpgradeGuard. The ad readiness
		/// callback first drops any earlier free slot and picks a new one only when an ad is
		/// available.
		/// </summary>
		public override void ReStart ()
		{
			NotificationCenter.DefaultCenter ().PostNotification ("baoXiangVisiable", false);
			this.isBackInterface = false;
			_fui.m_Btn_upgradeMax.visible = false;
			this.curHomeId = Constant.Select_HomeId;
			CheckVideoCount ();
			homeInf = SingletonManagerBase<PropertyManager>.GetInstance ().GetPrototypeValue<HomeInfoPO> (Constant.Select_HomeId);
			CreateEntry ();
			NotifUpdateCurrent (null);
			UpdateScore ();
			SetCurLevelProgressCom (false, 1, 0);
			SingletonManagerBase<TeachManager>.GetInstance ().ReStartHomeUpgrade (this);
			SingletonManagerBase<ADManager>.GetInstance ().IsAwardADReady (ADManager.ADID.home_upgrade, (isOpen) => {
				_freeBuild = null;
				if (isOpen) {
					UpdateAwardAdBtn ();
				}
				RefreshAwardBtn ();
			});
		}

		/// <summary>
		/// Gives the player 3 free builds per day: when the saved stamp is behind the current day
		/// value, the count is reset to 3, the stamp moves to today and the player is saved.
		/// </summary>
		private void CheckVideoCount ()
		{
			SUser user = SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ();
			long timeDeviation = user.videoBuildStamp - BXDateUtil.CurrentToday ();
			if (timeDeviation < 0) {
				user.videoBuildCount = 3;
				user.videoBuildStamp = BXDateUtil.CurrentToday ();
				SingletonManagerBase<UserDataManager>.GetInstance ().SoleSavePlayer ();
			}
		}

				/// <summary>
				/// After an upgrade it waits 0.6 s so the end transition can settle. It shows only
				/// the lock component for the selected home, and only while the following home is
				/// still locked.
				/// </summary>
				private IEnumerator ProgressUpdate (bool isAction)
		{
			if (isAction) {
				yield return new WaitForSeconds (0.6f);
			}
			game.UI_ProgressBar2 bar;
			if (Constant.Select_HomeId == 1) {
				_fui.m_Com_lock_2.visible = false;
				_fui.m_Com_lock_3.visible = false;
				bar = _fui.m_Com_lock.m_progress;
				_fui.m_Com_lock.visible = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (2).isLock;
			} else if (Constant.Select_HomeId == 2) {
				_fui.m_Com_lock.visible = false;
				_fui.m_Com_lock_3.visible = false;
				bar = _fui.m_Com_lock_2.m_progress;
				_fui.m_Com_lock_2.visible = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (3).isLock;
				// For home 2 and later homes, only the lock visibility is updated and the
				// coroutine stops here.
				yield break;
			} else {
				_fui.m_Com_lock.visible = false;
				_fui.m_Com_lock_2.visible = false;
				bar = _fui.m_Com_lock_3.m_progress;
				_fui.m_Com_lock_3.visible = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (4).isLock;
				yield break;
			}
			// Home 1 continues here: the bar either tweens linearly from its current value to the
			// new progress over 1 s, or jumps straight to it.
			double progress = Global.GetHomeProgress (Constant.Select_HomeId);
			if (isAction) {
				double start = bar.value;
				DOTween.To (() => start, (r) => bar.value = r, progress, 1f).SetEase (Ease.Linear);
			} else {
				bar.value = progress;
			}
			if (_btn_upgradeMax != null) {
				// The buy-all row stays visible and shakes in a loop until progress reaches
				// exactly 100.
				if (progress != 100F) {
					this._btn_upgradeMax.visible = true;
					this._btn_upgradeMax.t_shake.Play (-1, 0, null);
				}else{
					this._btn_upgradeMax.visible = false;
				}
				
			}
		}

		/// <summary>
		/// typeId and level pick the slot the particle flies from, and they are used only on the
		/// effect path for homes 1 and 2. In every other case the guard is cleared at once, and
		/// otherwise SpawnUpgradeEffect clears it when it ends.
		/// </summary>
		private void SetCurLevelProgressCom (bool isAction, int typeId, int level)
		{
			if ((isAction && this.curHomeId == 1) || (isAction && this.curHomeId == 2)) {
				this.StartCoroutine (SpawnUpgradeEffect (typeId, level));
			} else {
				this.UpgradeGuard = false;
			}
			this.StartCoroutine (ProgressUpdate (isAction));
		}

		/// <summary>
		/// Collects every slot across all rows whose build button reports isUpgradeItem, then picks
		/// one at random with Random.Range(0, count), whose upper bound is exclusive. When nothing
		/// qualifies, _freeBuild keeps the null that the ReStart callback set.
		/// </summary>
		private void UpdateAwardAdBtn ()
		{
			List<@global.UI_list_build> list = new List<UI_list_build> ();
			for (int i = 0; i < entryList.Count; i++) {
				game.UI_qianghuashengji com = entryList [i];
				for (int j = 0; j < LEVEL_MAX; j++) {
					if (com.icons [j].m_Btn_buidl.isUpgradeItem) {
						list.Add (com.icons [j]);
					}
				}
			}
			if (list.Count > 0) {
				_freeBuild = list [UnityEngine.Random.Range (0, list.Count)];
			}
		}

                private void RefreshAwardBtn ()
                {
		  // Checks the slot again because it may have stopped being upgradeable. The slot's normal
		  // build and tick graphics are swapped for the free button, isAdFree routes the next
		  // click to the rewarded video, and the breathing transition loops without end (-1).
		  if (_freeBuild != null && _freeBuild.m_Btn_buidl.isUpgradeItem) {
                                  _freeBuild.m_Com_build.visible = false;
                                  _freeBuild.m_BJ_duihao.visible = false;
                                  _freeBuild.m_Btn_buidl.isAdFree = true;
                                  _freeBuild.m_Btn_mianfei.visible = true;
                                  _freeBuild.m_Btn_mianfei.m_title.text = "免费升级";
                  //增加呼吸动画效果
		  _freeBuild.t_huxi.Play (-1, 0, () => {

		  });
                                  _freeBuild.m_Btn_buidl.ShowSelect ();
                  }
                }

		/// <summary>
		/// The multiplier is written both through SetScoreMultiple and as text like "x3" for a
		/// multiple of 3.
		/// </summary>
		private void UpdateScore ()
		{
			int multiple = SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().scoreMultiple;
			long score = SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().highScores;
			_fui.m_com_defen.SetScoreMultiple (multiple);
			_fui.m_com_defen.m_shuzi.m_blink.m_shuzi.text = "x" + multiple;
			_fui.m_com_defen.SetScore (score);
		}

				/// <summary>
				/// Always makes 4 row components. Only the first entryCount become visible, are
				/// added to the list and get events, and the others are never added. Each slot's
				/// two buttons carry the flat index i * LEVEL_MAX + j, so row i = 1, slot j = 3
				/// gets 8.
				/// </summary>
				private void CreateEntry ()
		{
			RemoveBtnEvent ();
			this._fui.m_listCom.m_List.RemoveChildren ();
			int entryCount = SingletonManagerBase<HomeUpgradeManager>.GetInstance ().GetEntryCount (this.curHomeId);
			SHome home = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (this.curHomeId);
			for (int i = 0; i < 4; i++) {
				game.UI_qianghuashengji com = game.UI_qianghuashengji.CreateInstance ();
				if (i < entryCount) {
					//显示已开锁升级组件
					com.visible = true;
					int typeId = i + 1;
					int level = SingletonManagerBase<UserDataManager>.GetInstance ().GetHomeEntryLevel (home, typeId);
					com.ResetUpgrade (this.curHomeId, typeId, level);
					//添加已开锁图标
					this._fui.m_listCom.m_List.AddChild (com);
					entryList.Add (com);
					for (int j = 0; j < LEVEL_MAX; j++) {
						com.RestIcon (j, level);
						SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEventArray (com.GetCurrBtn (j), i * LEVEL_MAX + j, CallUpgrade, com);
						SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEventArray (com.GetCurrFreeBtn (j), i * LEVEL_MAX + j, CallUpgrade, com);
					}
				} else {
					//不显示升级组件
					com.visible = false;
				}
			}
			//如果需要，显示抢锁住的全部升级按钮
			if (Constant.Select_HomeId == 1 || Constant.Select_HomeId == 2 || Constant.Select_HomeId == 3) {
				// The buy-all row appears for homes 1 to 3 only outside the tutorial, in the pay
				// version, and while the next home is still locked; its background image matches
				// the current home.
				if (!TeachManager.IsTeach () && Global.IsPayVersion () && SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (Constant.Select_HomeId + 1).isLock) {
					this._btn_upgradeMax = game.UI_buyHomeUpgradeMax.CreateInstance ();
					this._fui.m_listCom.m_List.AddChild (_btn_upgradeMax);
					this._btn_upgradeMax.name = "Btn_upgradeMax";
					_btn_upgradeMax.m_Img_maxbg.visible = (Constant.Select_HomeId == 1);
					_btn_upgradeMax.m_Img_maxbg_3.visible = (Constant.Select_HomeId == 2);
					_btn_upgradeMax.m_Img_maxbg_4.visible = (Constant.Select_HomeId == 3);
					SingletonManagerBase<FUIEventManager>.GetInstance ().AddCustomEvent (_btn_upgradeMax, BuyUpgradeMax);
					//垂直对齐调整，占位图，否则最高级的按钮会显示一半
					if (entryCount >= 3) {
						game.UI_qianghuashengji com = game.UI_qianghuashengji.CreateInstance ();
						com.visible = false;
						this._fui.m_listCom.m_List.AddChild (com);
					}
				}
			}
		}

		private void NotifUpdateCurrent (Notification notif)
		{
			_fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency ();
			_fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency ();
			_fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency ();
		}

		/// <summary>
		/// A tap on empty space closes the screen, but not during an upgrade animation.
		/// </summary>
		private void OnBlankClick (FUIEventCallBack callback)
		{
			if (this.UpgradeGuard)
				return;
			this.BackInterface (callback);
		}

		private void PopPayUI (FUIEventCallBack callBack)
		{
			// The plugin check runs before the guard, so the popup text shows even during an
			// animation.
			if (BXGameConfigManager.IsBePlugin ("bxToutiaoAd")) {
				Global.TextPopupBox ("暂未开启");
				return;
			}
			if (UpgradeGuard) {
				return;
			} 
			Global.ChangeInterface (FUIInterfaceId.PayTheMall);
			Debug.Log ("打开支付界面!");
		}

		private void BuyUpgradeMax (FUIEventCallBack callBack)
		{
			if (TeachManager.IsTeach ())
				return;
			if (UpgradeGuard)
				return;
			if (BXGameConfigManager.IsBePlugin ("bxToutiaoAd")) {
				Global.TextPopupBox ("暂未开启");
				return;
			}
			// The product id follows the home, so home 2 buys "PAY_ID_BUILD_2". Only result 1
			// starts the all-slot upgrade; 0 is logged as a failure, and any other result is
			// ignored.
			string payId = "PAY_ID_BUILD_1";
			payId = "PAY_ID_BUILD_" + Constant.Select_HomeId;
			SingletonManagerBase<PayManager>.GetInstance ().Pay (payId, (type) => {
				if (type == 1) {
					this.StartCoroutine (UpdateActionAll ());
					Global.onekeybuild ();
				}
				if (type == 0) {
					Debug.Log ("支付失败");
				}
			});
		}

		private void OnClickGotoNextLevel (FUIEventCallBack callback)
		{
			if (TeachManager.IsTeach ())
				return;
			if (UpgradeGuard)
				return;
			// The flag is set before leaving so the home screen can act on it after BackInterface
			// switches back.
			Constant.isAutoChangeNextHome = true;
			BackInterface (null);
		}

		private void OnOpenThis (Notification notify)
		{
			FUIInterfaceId winid = (FUIInterfaceId)notify.Object;
			origin = winid;
		}

		/// <summary>
		/// Returns to whichever interface opened this screen. When the tutorial upgrade is
		/// finished, the selected hero is set to the FeiFei id and the home role is changed too.
		/// </summary>
		private void BackInterface (FUIEventCallBack callBack)
		{
			if (UpgradeGuard)
				return;
			if (isBackInterface) {
				return;
			}
			this.isBackInterface = true;
			Global.ChangeInterface (origin);
			if (TeachManager.IsTeach () && SingletonManagerBase<TeachManager>.GetInstance ().IsCurUpgradeScFinish ()) {
				//如果用户只使用教学奖励解锁第二关，那么，默认角色更换为飞飞
				SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().lastHeroId = 2001;
				SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().selectHeroId = Constant.Player_FeiFeiId;
				Constant.resultPlayerId=SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().selectHeroId;
				SingletonManagerBase<HomeManager>.GetInstance ().ChangeRole (Constant.Player_FeiFeiId);
			}
                        //AD随机跳转
                        if (Global.IsIOSPlatform ()) {
                                    // Random.Range(0, 100) gives 0 to 99, so an odds value of 30
                                    // plays the return ad on about 30% of closes on iOS.
                                    int rand = UnityEngine.Random.Range (0, 100);
                                    if (rand < ADManager.GetInstance ().ResultToHomeAdOdds) {
                                      ADManager.GetInstance ().PlayVideo (ADManager.ADID.result_to_home, delegate (int type, string desc) {
                                        Debug.Log ("------------广告播放状态:" + type + "|desc:" + desc);
                                      });
                         }
                        }
		}

		/**建筑升级**/
		private void CallUpgrade (FUIEventCallBack callBack)
		{
			// Ignored during an animation. callBack.data is the row passed when the event was
			// registered.
			if (this.UpgradeGuard)
				return;
			game.UI_qianghuashengji com = (game.UI_qianghuashengji)callBack.data;
			// On home 1, while the first row's tutorial build 1 is hidden, taps on any other row
			// are ignored.
			if (this.curHomeId == 1 && !this.GetTeachType ().GetTeachBuild (1).visible && this.GetTeachType () != com) {
				//教学流程中，城市建筑是锁定的
				return;
			}
			SHome shome = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (this.curHomeId);
			// Decodes the flat index from CreateEntry: 8 gives typeId 8 / 5 + 1 = 2 and slot 8 % 5
			// = 3.
			int typeId = callBack.index / LEVEL_MAX + 1;
			int level = SingletonManagerBase<UserDataManager>.GetInstance ().GetHomeEntryLevel (shome, typeId);
			int index = callBack.index % LEVEL_MAX;
			// Only the next unbuilt slot reacts: with level 3, slot 3 upgrades and taps on slots 0
			// to 2 or 4 do nothing.
			if (index == level) {
				// Read at the old level before Upgrade changes it, so the animation uses the data
				// of the slot being built.
				HomeUpgradeInfoPO upgradeInf = com.GetUpgradeInf (level);
				if (com.icons [index].m_Btn_buidl.isAdFree) {
                    //播放激励视频广告
                  Global.clickbudingvideonum ();
                  // The upgrade happens only when the video reports result 1, and every result
                  // clears the free slot.
                  SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.home_upgrade, delegate(int type, string desc){
                    _freeBuild = null;
                    if(type == 1){
                                      Upgrade (shome, com, typeId, level + 1, index);
                                      SingletonManagerBase<CoroutineManger>.GetInstance ().StartCoroutine (UpgradeAnimation (upgradeInf, typeId, level));
                                      Global.clickbudingvideosuccessnum ();
                    }else{
                      Global.clickbudingvideostopnum ();
                    }
                    Debug.Log("Home Upgrade AD paly:" + type + " |desc:" + desc);
                  });
				} else {
					// Tries the slot's consume id first. If that fails, the fallback depends on
					// the case: a tutorial message, a buy-all popup on home 1 in the pay version,
					// a message on home 1 otherwise, and the free-build popup or NotUI popup on
					// other homes.
					if (SingletonManagerBase<ConsumeManager>.GetInstance ().Consume (upgradeInf.buyConsumeId, true, true)) {
						this.Upgrade (shome, com, typeId, level + 1, index);
						SingletonManagerBase<CoroutineManger>.GetInstance ().StartCoroutine (UpgradeAnimation (upgradeInf, typeId, level));
					} else {
                        if (TeachManager.IsTeach ()) {
                            Global.TextPopupBox ("现在不能升级哦，赶快再开始跑酷吧！");
							return;
						}
                        if ( this.curHomeId == 1) {
                            if (Global.IsPayVersion())
                            {
                                FUIWindow_JianzhushengjiVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Jianzhushengji) as FUIWindow_JianzhushengjiVO;
                                // Confirming this popup runs the same all-slot upgrade as a
                                // successful BuyUpgradeMax payment.
                                window.Initialize(2, delegate ()
                                {
                                    this.StartCoroutine(UpdateActionAll());
                                    Global.onekeybuild();
                                });
                            }
                            else
                            {
                                Global.TextPopupBox("货币不足！");
                            }
							return;
						}
						SUser user = SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ();
						if (user.videoBuildCount > 0) {
							FUIWindow_MianfeijianzaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance ().ShowPopup (FUIWindowId.Mianfeijianzao) as FUIWindow_MianfeijianzaoVO;
							// The daily free count is spent and saved only when the popup handler
							// runs, not when the popup opens.
							window.handler = delegate {
								user.videoBuildCount--;
								SingletonManagerBase<UserDataManager>.GetInstance ().SoleSaveUser ();
								Upgrade (shome, com, typeId, level + 1, index);
								SingletonManagerBase<CoroutineManger>.GetInstance ().StartCoroutine (UpgradeAnimation (upgradeInf, typeId, level));
							};
						} else {
							SingletonManagerBase<FUIPopupManager>.GetInstance ().ShowPopup (FUIWindowId.NotUI);
						}
					}
				}
			} else {
				return;
			}
		}

		/**教学特殊购买**/
		private void TeachUpgradeSC (FUIEventCallBack callBack)
		{
			if (this.UpgradeGuard)
				return;
			// Builds a fake click on the first row with index 1, which decodes to typeId 1 and
			// slot 1, so it upgrades only if that entry is at level 1. The tutorial is told it is
			// finished either way.
			FUIEventCallBack callBack1 = new FUIEventCallBack ();
			callBack1.data = GetTeachType ();
			callBack1.index = 1;
			CallUpgrade (callBack1);
			SingletonManagerBase<TeachManager>.GetInstance ().HomeUpgradeFinish (this);
		}

		/// <summary>
		/// Redraws all five slots of every tracked row from the saved levels; Upgrade calls it
		/// after each level change.
		/// </summary>
		private void RefushIcon ()
		{
			SHome shome = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (this.curHomeId);
			for (int i = 0; i < entryList.Count; i++) {
				game.UI_qianghuashengji com = entryList [i];
				int typeId = i + 1;
				int level = SingletonManagerBase<UserDataManager>.GetInstance ().GetHomeEntryLevel (shome, typeId);
				for (int j = 0; j < LEVEL_MAX; j++) {
					com.RestIcon (j, level);
				}
			}
		}

		/// <summary>
		/// Saves the new level, raises the score multiplier by one and saves again. com may be null
		/// when UpdateActionAll drives it, and RefushIcon still redraws every row. The statistics
		/// "level" field holds the new multiplier, not the building level.
		/// </summary>
		private void Upgrade (SHome shome, game.UI_qianghuashengji com, int typeId, int nextLevel, int index)
		{
                        //设置数据
                        SingletonManagerBase<UserDataManager>.GetInstance ().SetHomeData (shome.id, typeId, nextLevel);
                        if (com != null) {
                                  com.ResetLevel (nextLevel);
                        }
                        RefushIcon ();
                        //增加翻倍
                        SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().scoreMultiple++;
                        SingletonManagerBase<UserDataManager>.GetInstance ().SaveHomeUpgrade ();
                        Dictionary<string, string> dic = new Dictionary<string, string> ();
                        dic.Add ("level", string.Empty + SingletonManagerBase<UserDataManager>.GetInstance ().GetUser ().scoreMultiple);
                        dic.Add ("tid", string.Empty + shome.id);
                        dic.Add ("type", string.Empty + typeId);
                        BXStatisticsManage.Instance.Event ("HOME_UPGRADE", dic);
                        Global.StatisticsBuildLv (nextLevel);
		}


		/// <summary>
		/// Starts at the slot just built (icons[nextLevel] is the old level passed on from
		/// CallUpgrade) and converts its position into GRoot coordinates. It plays a 0.3 s burst,
		/// then a 0.5 s particle flying to the home 1 lock progress bar, and then clears
		/// UpgradeGuard.
		/// </summary>
		private IEnumerator SpawnUpgradeEffect(int typeId, int nextLevel)
		{
			game.UI_qianghuashengji qhsj = entryList [typeId - 1];
			@global.UI_list_build build = qhsj.icons [nextLevel];
			Vector2 screenPos = build.LocalToGlobal (Vector2.zero);
			Vector2 logicScreenPos = GRoot.inst.GlobalToLocal (screenPos);
			Debug.Log ("screenPos:" + screenPos.x + "|" + screenPos.y);
			Debug.Log ("logicScreenPos:" + logicScreenPos.x + "|" + logicScreenPos.y);
			Vector2 targetScreenPos = _fui.m_Com_lock.m_progress.LocalToGlobal (Vector2.zero);
			Vector2 targetLogicScreenPos = GRoot.inst.GlobalToLocal (targetScreenPos);
			Debug.Log ("targetScreenPos:" + targetScreenPos.x + "|" + targetScreenPos.y);
			Debug.Log ("targetLogicScreenPos:" + targetLogicScreenPos.x + "|" + targetLogicScreenPos.y);

            UI_UIShowParticle particle = Global.CreateParticleByUI(EffectId.UI_defen1_1, logicScreenPos);
			this._fui.AddChild (particle);
			yield return new WaitForSeconds (0.3f);
			this._fui.RemoveChild (particle, true);

            particle = Global.CreateParticleByUI(EffectId.UI_defen1_2, logicScreenPos);
			this._fui.AddChild (particle);
			particle.MoveTargetLine (targetLogicScreenPos, 0.5f);
			yield return new WaitForSeconds (0.5f);
			this._fui.RemoveChild (particle, true);
			UpgradeGuard = false;
		}

		/// <summary>
		/// Sets the guard, picks the transition variant for notched or full-screen devices, and
		/// posts "h_upg_type" marked normal so the home scene plays this building's animation. The
		/// waits add up to the building's action time plus 1.49 s before the score effect runs.
		/// </summary>
		private IEnumerator UpgradeAnimation (HomeUpgradeInfoPO upgradeInf, int typeId, int level)
		{
			UpgradeGuard = true;
			//播放升级动画
			if (Global.isLiuHai () || Global.isQuanMian ()) {
				this._fui.t_XBuildStart.Play ();
			} else {
				this._fui.t_BudingStart.Play ();
			}
			SingletonManagerBase<HomeManager>.GetInstance ().HomeUpgradeRoleStart ();
            Dictionary<string, object> typeData = new Dictionary<string, object>();
            typeData.Add(Constant.Notify_U_T_T, Constant.Notify_U_V_Noraml);
			NotificationCenter.DefaultCenter ().PostNotification ("h_upg_type", upgradeInf, new object[] {
                        typeData
            });
            
			//等待动画完成
			yield return new WaitForSeconds (upgradeInf.upgradeActionTime);
			//动画表现由微妙时间的偏差（加一个偏差时间）
			yield return new WaitForSeconds (1.49f);
			//播放特效
			yield return StartCoroutine (CreateUpgradeEffect ());
			SingletonManagerBase<HomeManager>.GetInstance ().HomeUpgradeRoleEnd ();
			// 特效结束
			//增加等待的等级锁按钮动画演示
			yield return new WaitForSeconds (0.8f);
			SHome nextHome = null;
			// When every entry is full and the next home exists and is locked, it leaves through
			// FUIManager, unlocks and saves that home, and moves the home UI right. The guard is
			// not cleared on that path.
			if (IsCurHomeUpgradeMax ()) {
				Global.budingsence (curHomeId);
			}
			if (IsCurHomeUpgradeMax () && IsLockNextHome (out nextHome)) {
				FUIManager.Instance.BackInterface ();
				nextHome.isLock = false;
				SingletonManagerBase<UserDataManager>.GetInstance ().SoleSaveHome ();
				FUIWindow_HomeUIVO hWindow = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO> (FUIWindowId.HomeUI);
				hWindow.CustomClickRight ();
			} else {
				// The progress step runs from the end transition's callback, after which the
				// transition values are adjusted for the banner.
				if (Global.isLiuHai () || Global.isQuanMian ()) {
					this._fui.t_XBuildEnd.Play (delegate {
						SetCurLevelProgressCom (true, typeId, level);
					});
					ResetTransitionValue (this._fui.t_XBuildEnd);
				} else {
					this._fui.t_BudingEnd.Play (delegate {
						SetCurLevelProgressCom (true, typeId, level);
					});
					ResetTransitionValue (this._fui.t_BudingEnd);
				}
			}
		}

		/// <summary>
		/// Uses a fixed start point from Constant. The second particle flies to the on-screen
		/// position of the score digits, then the multiplier animation plays and the score text
		/// updates 0.75 s later.
		/// </summary>
		private IEnumerator CreateUpgradeEffect ()
		{
			Vector3 pos = Constant.homeBudingParticlePos;
			Debug.Log ("起点坐标：" + pos);
			UI_UIShowParticle particle = Global.CreateParticleFromUI (EffectId.UI_defen1_1, pos);
			this._fui.AddChild (particle);
			yield return new WaitForSeconds (0.6f);
			this._fui.RemoveChild (particle, true);

			particle = Global.CreateParticleFromUI (EffectId.UI_defen1_2, pos);
			this._fui.AddChild (particle);
                        var aObject = _fui.m_com_defen.m_shuzi;
                        Vector2 target = _fui.m_com_defen.m_shuzi.xy;
                        Vector2 screenPos = aObject.LocalToGlobal(target);
			Debug.Log ("屏幕坐标：" + screenPos);
			particle.MoveTarget (screenPos);

			yield return new WaitForSeconds (0.5f);
			this._fui.RemoveChild (particle, true);

			//分数变化
			this._fui.m_com_defen.PlayMultipleAction ();
			yield return new WaitForSeconds (0.75f);
			UpdateScore();
			yield return new WaitForSeconds (1.58f);
		}

		/// <summary>
		/// Raises every entry from its current level up to 5, one slot at a time. Each step posts
		/// "h_upg_type" marked quick, waits the building's action time divided by
		/// HomeUpdateAllAniSpeed, and then saves the level. An entry at level 3 goes through slots
		/// 3 and 4, and an entry at level 5 is skipped.
		/// </summary>
		private IEnumerator UpdateActionAll ()
		{
			UpgradeGuard = true;
			if (Global.isLiuHai () || Global.isQuanMian ()) {
				this._fui.t_XBuildStart.Play ();
			} else {
				this._fui.t_BudingStart.Play ();
			}
			SingletonManagerBase<HomeManager>.GetInstance ().HomeUpgradeRoleStart ();
			int entryCount = SingletonManagerBase<HomeUpgradeManager>.GetInstance ().GetEntryCount (this.curHomeId);
			SHome shome = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (this.curHomeId);
			// Only the first LEVEL_MAX - 1 (four) entries are visited, which matches the four rows
			// CreateEntry can make.
			for (int i = 0; i < LEVEL_MAX-1; i++) {
				if (i < entryCount) {
					int typeId = i + 1;
					int level = SingletonManagerBase<UserDataManager>.GetInstance ().GetHomeEntryLevel (shome, typeId);
					List<HomeUpgradeInfoPO> infs = SingletonManagerBase<HomeUpgradeManager>.GetInstance ().GetEntry (shome.id, typeId);
					for (int j = level; j < LEVEL_MAX; j++) {
						HomeUpgradeInfoPO upgradeInf = infs [j];
                        Dictionary<string, object> typeData = new Dictionary<string, object>();
                        typeData.Add(Constant.Notify_U_T_T, Constant.Notify_U_V_Quick);
						// Marks the very last slot of the last entry so listeners of the
						// notification can tell when the run ends.
						if (i == entryCount - 1 && j == LEVEL_MAX - 1) {
                            typeData.Add(Constant.Notify_U_T_Last, Constant.Notify_U_V_YES);
						}
                        NotificationCenter.DefaultCenter().PostNotification("h_upg_type", upgradeInf, new object[] {
                        typeData
                        });
                        yield return new WaitForSeconds (upgradeInf.upgradeActionTime / Constant.HomeUpdateAllAniSpeed);
						// Passing null for the row makes Upgrade skip the per-row reset and rely
						// on RefushIcon.
						Upgrade (shome, null, typeId, j + 1, j);
					}
				}
			}
			//1.49f = 首页角色发型特效30帧时间
			yield return new WaitForSeconds (1.49f);
			//播放特效
			yield return StartCoroutine (CreateUpgradeEffect ());
			SingletonManagerBase<HomeManager>.GetInstance ().HomeUpgradeRoleEnd ();
			//特效结束
			//隐藏升级按钮
			yield return new WaitForSeconds (0.8f);
			RefushIcon ();
			SHome nextHome = null;
			if (IsCurHomeUpgradeMax ()) {
				Global.budingsence (curHomeId);
			}
			if (IsCurHomeUpgradeMax () && IsLockNextHome (out nextHome)) {
				// Unlike UpgradeAnimation, this path returns by switching straight to the Home
				// interface before it unlocks the next home.
				Global.ChangeInterface (FUIInterfaceId.Home);
				nextHome.isLock = false;
				SingletonManagerBase<UserDataManager>.GetInstance ().SoleSaveHome ();
				FUIWindow_HomeUIVO hWindow = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO> (FUIWindowId.HomeUI);
				hWindow.CustomClickRight ();
			} else {
				if (Global.isLiuHai () || Global.isQuanMian ()) {
					this._fui.t_XBuildEnd.Play (delegate {
						// The typeId entryCount (the last entry) only matters on the effect path of
						// SetCurLevelProgressCom, where it must point to an existing entry.
						SetCurLevelProgressCom (true, entryCount, 4);
					});
				} else {
					this._fui.t_BudingEnd.Play (delegate {
						SetCurLevelProgressCom (true, entryCount, 4);
					});
				}
			}
		}


		/// <summary>
		/// True when every entry has reached LEVEL_MAX, and also when the home has no entries,
		/// since the loop then never runs.
		/// </summary>
		private bool IsCurHomeUpgradeMax ()
		{
			int entryCount = SingletonManagerBase<HomeUpgradeManager>.GetInstance ().GetEntryCount (this.curHomeId);
			SHome home = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (this.curHomeId);
			for (int i = 0; i < entryCount; i++) {
				int typeId = i + 1;
				int level = SingletonManagerBase<UserDataManager>.GetInstance ().GetHomeEntryLevel (home, typeId);
				if (level < LEVEL_MAX) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The next home is curHomeId + 1. With no prototype for it, the out value is null and the
		/// result is false, so callers only use the out value when the result is true.
		/// </summary>
		private bool IsLockNextHome (out SHome nextHomeInf)
		{
			int nextHomeId = this.curHomeId + 1;
			HomeInfoPO homePO = SingletonManagerBase<PropertyManager>.GetInstance ().GetPrototypeValue<HomeInfoPO> (nextHomeId);
			if (homePO == null) {
				nextHomeInf = null;
				return false;
			}
			SHome nextHomeInfTemp = SingletonManagerBase<UserDataManager>.GetInstance ().GetHome (nextHomeId);
			nextHomeInf = nextHomeInfTemp;
			return nextHomeInfTemp.isLock;
		}

        /// <summary>
        /// Runs only when banner ads are used. It moves two transition keys up by the banner
        /// height, which defaults to 100 unless the plugin gives one; with 100 on a normal screen,
        /// the keys get 353 and 450.
        /// </summary>
        protected override void ResetTransitionValue(FairyGUI.Transition t) {
            base.ResetTransitionValue(t);
		if (!TeldanexAdManagr.IsUseBanner ()) {
			return;	
		}
		int bannerHeight = 100;
		if (BXGameConfigManager.IsBePlugin ("bxTeldanexAd")) {
			bannerHeight = BXGameConfigManager.GetPluginParamInt ("bxTeldanexAd", "banner_height");
		}
		if (Global.isQuanMian () || Global.isLiuHai ()) {
			t.SetValue ("banner_insert_1", new object[] { 0, (551 - bannerHeight) });
			t.SetValue ("banner_insert_2", new object[] { 0, (571 - bannerHeight) });	
		} else {
			t.SetValue ("banner_insert_1", new object[] { 0, (453 - bannerHeight)});
			t.SetValue ("banner_insert_2", new object[] { 0, (550 - bannerHeight)});
		}
        }
		/// <summary>
		/// Loads the UI package, creates the view under GRoot, attaches this window as a component
		/// on its GameObject and binds it through SetWindow, which also runs the top-bar setup.
		/// </summary>
		public static FUIWindowBase CreateWindow ()
		{
			UIPackage.AddPackage ("UI/game");
			FairyGUI.GComponent gComponent = game.UI_HomeUpgrade.CreateInstance ();
			GRoot.inst.AddChild (gComponent);
			FUIWindow_HomeUpgradeVO window = gComponent.displayObject.gameObject.AddComponent<FUIWindow_HomeUpgradeVO> ();
			window.SetWindow (gComponent);
			return window;
		}

        public override void SetWindow (FairyGUI.GComponent window)
		{
			base.SetWindow (window);
			this._fui = (game.UI_HomeUpgrade)window;
			this.OnInitWindow ();
		}

}
