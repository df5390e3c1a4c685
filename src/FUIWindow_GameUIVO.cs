/*
 * Runs the in-game HUD window: it shows the score and gold, the active buffer icons, the
 * treasure-box slots, the task progress, the teaching arrows and a video-ad button that puts the
 * player on a motor. Input reaches it from FairyGUI buttons and swipe gestures and is passed on
 * through singleton managers and Global delegates. Game events arrive as NotificationCenter
 * notifications registered in InitOnAwake, and Unity callbacks drive the rest: FixedUpdate scores
 * the run, LateUpdate ticks buffer icons and OnUpdate plays queued currency pop-ups. SetWindow
 * must run before anything else, because it assigns _fui and builds the pools, and ReStart resets
 * the per-run state.
 */
using DG.Tweening;
using FairyGUI;
using game;
using @global;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_GameUIVO : FUIWindowBase
{
    /// <summary>
    /// Set once a swipe has produced a direction, so one gesture sends at most one direction. It is
    /// cleared when a gesture begins or ends and in InitData.
    /// </summary>
    private bool _isPushInputEvent = false;

    /// <summary>
    /// Gesture velocity captured when a swipe begins; CheckGesture compares it with _moveSwipePos.
    /// </summary>
    private Vector2 _startSwipePos;

    private Vector2 _moveSwipePos;

    /// <summary>
    /// Buffer icons now shown in m_List, at most one per BufferType. Each is taken from
    /// _shuxingPool and goes back to it on removal.
    /// </summary>
    private List<UI_shuxing1> buffers = new List<UI_shuxing1>();

    /// <summary>
    /// Currency pop-ups that are waiting or playing. OnUpdate drives only the first entry, so they
    /// play one at a time in arrival order.
    /// </summary>
    private List<UI_AddCurrencyPropEvent> propEvent = new List<UI_AddCurrencyPropEvent>();

    /// <summary>
    /// Idle currency pop-ups. Three are prebuilt, more are created on demand, and finished ones
    /// return here.
    /// </summary>
    private Queue<UI_AddCurrencyPropEvent> propUIPool = new Queue<UI_AddCurrencyPropEvent>();

    private Queue<UI_shuxing1> _shuxingPool = new Queue<UI_shuxing1>();

    /// <summary>
    /// Last score UpdateScoreV2 acted on. A computed score is never negative, so the sentinel -1
    /// makes the first call after InitData run in full.
    /// </summary>
    private long _tempScore = -1;

    public FUIWindow_GameUIVO() { }

    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_zanting, PauseClick);
        // Each prop button routes to AddProp with its BufferType as callback data, and AddProp
        // casts that data back.
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Plane, AddProp, BufferType.Prop_Plane);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Double, AddProp, BufferType.Prop_Double);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Helmet, AddProp, BufferType.Prop_Helmet);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Magnet, AddProp, BufferType.Prop_Magnet);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_DoubleScore, AddProp, BufferType.Prop_DoubleScore);
        // Watch-video button: it works only while the game runs and the player is not already on a
        // motor, and it pauses everything before the ad is shown.
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Button_Watch, delegate(FUIEventCallBack callBack)
        {
            if (!GameManager.IsRun()) return;
            if (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().isMotor) return;
            // State, timeScale 0, the TimeManager kill and the camera pause are undone only in the
            // two ad-callback branches below.
            SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Pause);
            Time.timeScale = 0;
            SingletonManagerBase<TimeManager>.GetInstance().Kill();
            SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetPause();
            SingletonManagerBase<ADManager>.GetInstance().ShowNoCdrAd(ADManager.ADID.tryPlayer_video, delegate (int type, string desc)
            {
                // On type 1 the fixed motor id 2201 is written to both the saved user and
                // Constant.Select_MotorId, the user is saved, and the motor is created and enabled
                // before the run resumes.
                if (type == 1)
                {
                    SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
                    user.selectMotorId = 2201;
                    Constant.Select_MotorId = 2201;
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
                    SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().CreateMotor();
                    SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().SetMotorState(true);
                    SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
                    SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
                    SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
                    Global.getmotosumovie();
                }
                else if (type == 0)
                {
                    // On type 0 the run resumes only when the text pop-up showing desc is closed.
                    // Other type values take neither branch.
                    Global.TextPopupBox(desc, delegate
                    {
                        SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
                        SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
                        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetResume();
                    });
                    Global.getmotodemovie();
                }
            });
        }, BufferType.Prop_DoubleScore);

        // Each notification name is bound to one handler in this class. u_g_event_add_cur is also
        // posted by PushGameUIAddCurrencyEvent here, which loops task rewards back into the pop-up
        // queue.
        NotificationCenter.DefaultCenter().AddObserver(this, CallAddGameGold, "g_u_add_g");
        NotificationCenter.DefaultCenter().AddObserver(this, CallDoubleScore, "g_u_b_d_s");
        NotificationCenter.DefaultCenter().AddObserver(this, CallAddBuffer, "ui_add_buffer");
        NotificationCenter.DefaultCenter().AddObserver(this, CallRemoveBuffer, "ui_remove_buffer");
        NotificationCenter.DefaultCenter().AddObserver(this, CallGameflashwhite, "u_g_f_white");
        NotificationCenter.DefaultCenter().AddObserver(this, CallClearToBlack, "u_g_f_black");
        NotificationCenter.DefaultCenter().AddObserver(this, CallBlackToClear, "u_g_f_clear");
        NotificationCenter.DefaultCenter().AddObserver(this, AddCurrencyPropEvent, "u_g_event_add_cur");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifTaskUpdate,"u_g_t_update");
        _fui.m_BJ_defen.ShowTophyIcon(false);
        _fui.m_BJ_daojushuliang.SetCurrency(Currency.Gold, false);
        // onMotor carries a bool that sets the watch button's visibility directly.
        NotificationCenter.DefaultCenter().AddObserver(this, (ev) =>
        {
            _fui.m_Button_Watch.visible = (bool)ev.Object;
            int motorId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId;
            MotorInfoPO motor = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(motorId);
            // The chance text shows the user's remaining motor count only when the selected motor
            // id has a MotorInfoPO and Global.IsMotored() is true; otherwise it is empty.
            _fui.m_Button_Watch.m_chance.text = motor == null ? string.Empty : Global.IsMotored()? SingletonManagerBase<UserDataManager>.GetInstance().GetUser().motorReaminCount.ToString() : string.Empty;
        }, "onMotor");
 
    }

    public void SetPauseBtnVisible(bool isVisible)
    {
        _fui.m_Btn_zanting.visible = isVisible;
    }

    public void PlayTeachFinishAni()
    {
        _fui.t_ani_teach_finish.Play();
    }

    /// <summary>
    /// Called from SetWindow, once per created window. It builds the pools and the swipe gesture,
    /// which ReStart does not rebuild.
    /// </summary>
    private void OnInitWindow()
    {
        _fui.fairyBatching = true;
        InitData();
        CreateUIShuxingPool();
        CreatepPropUIPool();
        RegisterSwipeCtrl();
    }

    public override void ReAwake()
    {
        
    }

    public override void ReStart()
    {
        // InitScoreV2 comes first because it assigns user, which UpdateScoreV2 (every FixedUpdate)
        // and SetPropList read.
        InitScoreV2();
        ResetIcons();
        InitData();

        AudioManager.PlayBGM(SoundId.run_bgm);

        SetTeachResume();

        // The pause button is hidden for the whole of a teaching game.
        SetPauseBtnVisible(!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame());

        // The iOS banner ad is requested only outside teaching, and its result is only logged.
        if (Global.IsIOSPlatform() && !TeachManager.IsTeach())
        {
            SingletonManagerBase<ADManager>.GetInstance().PlayVideo(ADManager.ADID.banner, delegate(int type, string desc)
            {
                Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
            });
        }

        if (Global.IsIOSPlatform())
        {
            int motorId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId;
            MotorInfoPO motor = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(motorId);
            _fui.m_Button_Watch.m_chance.text = motor == null ? string.Empty : Global.IsMotored() ? SingletonManagerBase<UserDataManager>.GetInstance().GetUser().motorReaminCount.ToString() : string.Empty;
        }
        // The chance counter is hidden and the text part shown no matter which branch above ran.
        _fui.m_Button_Watch.m_chance.visible = false;
        _fui.m_Button_Watch.m_com_wenzi.visible = true;
        // testMotor hides the watch button first and shows it again later, after teaching ends.
        StartCoroutine(testMotor());
    }
    /// <summary>
    /// Loops for as long as it runs. While the player is on a motor it hides the watch button and
    /// re-checks every 2.5 s. Otherwise it asks ADManager whether the try-player video is available
    /// and waits 5 s before asking again.
    /// </summary>
    private IEnumerator CheckMotor()
    {
        while (true)
        {
            while (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().isMotor)
            {
                _fui.m_Button_Watch.visible = false;
                yield return new WaitForSeconds(2.5f);
            }
            SingletonManagerBase<ADManager>.GetInstance().CheckTryPlayerAd(ADManager.ADID.tryPlayer_video, delegate(string handlerName)
            {
                // An empty handler name means no video, so the button stays hidden.
                if (string.IsNullOrEmpty(handlerName))
                {
                    _fui.m_Button_Watch.visible = false;//屏蔽视频
                    return;
                }
                // The motor state is checked again inside the callback, since the player may have
                // mounted between the request and the reply.
                if (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().isMotor)
                {
                    _fui.m_Button_Watch.visible = false;
                    return;
                }
                _fui.m_Button_Watch.visible = true;

            });
            yield return new WaitForSeconds(5f);
        }

    }

    /// <summary>
    /// Waits frame by frame until teaching ends, then hands off to delayShowMotorBut.
    /// </summary>
    private IEnumerator testMotor()
    {
        _fui.m_Button_Watch.visible = false;
        while (TeachManager.IsTeach())
        {
            yield return null;
        }
        StartCoroutine(delayShowMotorBut());
     
    }

    /// <summary>
    /// After a 4 s delay, shows the watch button only if the player is not on a motor. In that case
    /// visibility follows Global.IsPayVersion() and the chance text is refreshed with the same rule
    /// as the onMotor handler.
    /// </summary>
    private IEnumerator delayShowMotorBut()
    {
        yield return new WaitForSeconds(4f);
        // While on a motor nothing changes, so the button keeps the hidden state that testMotor
        // set.
        if (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().isMotor)
        {

        }
        else
        {
            _fui.m_Button_Watch.visible = Global.IsPayVersion();//屏蔽视频
            int motorId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId;
            MotorInfoPO motor = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(motorId);
            _fui.m_Button_Watch.m_chance.text = motor == null ? string.Empty : Global.IsMotored() ? SingletonManagerBase<UserDataManager>.GetInstance().GetUser().motorReaminCount.ToString() : string.Empty;
        }
    }

    /// <summary>
    /// Prefills three pop-ups; AddCurrencyPropEvent creates more when these run out.
    /// </summary>
    private void CreatepPropUIPool()
    {
        for (int i = 0; i < 3; i++)
        {
            var ui = UI_AddCurrencyPropEvent.CreateInstance();
            propUIPool.Enqueue(ui);
        }
    }

    /// <summary>
    /// List item i shows prop prototype i + 1 and wires its buy button to BuyAndUseProp with that
    /// prototype as data; e.g. item 0 uses PropValueInfoPO 1.
    /// </summary>
    private void SetPropList()
    {
        int count = _fui.m_List_start.numItems;
        for (int i = 0; i < count; i++)
        {
            UI_Gamestart_list item = _fui.m_List_start.GetChildAt(i) as UI_Gamestart_list;
            int index = i + 1;
            PropValueInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(index);
            item.m_icon.m_Text_shu.visible = false;
            // upgradeIconName needs at least two entries, passed as package name and item name to
            // UIPackage.GetItemURL.
            item.m_icon.m_icon.icon = UIPackage.GetItemURL(po.upgradeIconName[0], po.upgradeIconName[1]);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(item.m_Btn_goumai, i, BuyAndUseProp, po);
        }
        // Reads the user field, so InitScoreV2 must have run. The start-prop animation plays only
        // when the user's multiplier is strictly above openGameBuyProp.
        if (user.scoreMultiple > Global.GetConstants().openGameBuyProp)
        {
            _fui.t_Ani_StartProp.Play();
        }
    }

    /// <summary>
    /// Ignored once the game is over. Otherwise it shows the pause pop-up, then tells GameManager
    /// to pause.
    /// </summary>
    private void PauseClick(FUIEventCallBack callBack)
    {
        if (GameManager.IsGameOver()) { return; }
        if (Global.IsIOSPlatform()) { }
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GamePauseUI);
        GameManager.GameToPause();
    }

    /// <summary>
    /// The back key goes only to the global handler, which pauses a run (Global.CallCustomEvent);
    /// the run does not animate back to the screen before it.
    /// </summary>
    protected override void PressBLogic()
    {
        if (_globalPressB != null)
        {
            _globalPressB();
        }
    }

    /// <summary>
    /// Forwards the direction to the game through Global.gamePushSwipe when a listener is set; with
    /// none the swipe is dropped.
    /// </summary>
    private void PushSwipe(SwipeDirection dir)
    {
        if (Global.gamePushSwipe != null)
        {
            Global.gamePushSwipe(dir);
        }
    }

    /// <summary>
    /// Buffer icons refresh once per frame, after Update.
    /// </summary>
    private void LateUpdate()
    {
        UpdateBufferIcon();
    }

    /// <summary>
    /// callBack.data is the BufferType registered with the button in InitOnAwake.
    /// </summary>
    private void AddProp(FUIEventCallBack callBack)
    {
        BufferType bufferType = (BufferType)callBack.data;
        SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(bufferType);
    }

    /// <summary>
    /// Handles only propEvent[0] each frame. On the first frame it is not shown yet, so PlayIn
    /// starts it. On later frames it is updated until IsOver, then released, detached, pooled and
    /// dequeued, which lets the next pop-up start on the following frame.
    /// </summary>
    protected override void OnUpdate()
    {
        if (propEvent.Count > 0)
        {
            var ui = propEvent[0];
            if (ui.IsShow() == false)
            {
                ui.PlayIn();
                if (ui.Data.currency == Currency.TreasureBox || ui.Data.currency == Currency.Egg_color
                    || ui.Data.currency == Currency.Egg_golden || ui.Data.currency == Currency.Egg_blue
                    || ui.Data.currency == Currency.Egg_green
                    )
                {
                    // addEggSort already contains the new item, so index counts it. E.g. with
                    // Count 3, slots 0 and 1 are lit now and slot 2 is revealed after the fly-in.
                    long index = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count;
                    _fui.t_Ani_AddBaoXiang.Play();
                    // isShow is false here, so no slot scales in yet.
                    SetTreasureBoxAniColor(index - 1, ui.Data.isFull, false);
                    //开启协程播放道具飞到播放宝箱的动画
                    if (!ui.Data.isFull)
                    {
                        // When the row is full, nothing flies; the isFull call above lights every
                        // slot with the red animation instead.
                        StartCoroutine(StartTreasureBoxMove(ui, (int)index - 1));
                    }
                }
            }
            else
            {
                if (ui.IsOver())
                {
                    ui.ReleaseEffect();
                    _fui.RemoveChild(ui);
                    propUIPool.Enqueue(ui);
                    propEvent.Remove(ui);
                }
                else
                {
                    ui.Update();
                }
            }
        }
    }
    /// <summary>
    /// Waits 1.5 s so the pop-up is in place, flies a copy of its icon to the slot over 0.6 s, then
    /// redraws the slots up to the new count with the scale-in on the last one.
    /// </summary>
    private IEnumerator StartTreasureBoxMove(UI_AddCurrencyPropEvent prop, int slot)
    {
        yield return new WaitForSeconds(1.5f);
        // Both points are global coordinates, taken from each element's local origin.
        Vector2 startPos = prop.m_com.m_load_iconl.LocalToGlobal(Vector2.zero);
        Vector2 endPos = _fui.m_List_Baoxiang.GetChildAt(slot).LocalToGlobal(Vector2.zero);
        endPos.x = 1 + _fui.m_List_Baoxiang.GetChildAt(slot).width / 2;
        endPos.y += _fui.m_List_Baoxiang.GetChildAt(slot).height / 2;
        // The copy is parented to the window root, so global positions work as targets there.
        CreateTreasureBoxMoveTarget(prop, _fui, startPos, endPos, 0.6f);
        yield return new WaitForSeconds(0.6f);
        if (prop.Data.currency == Currency.TreasureBox || prop.Data.currency == Currency.Egg_color
            || prop.Data.currency == Currency.Egg_golden || prop.Data.currency == Currency.Egg_blue
            || prop.Data.currency == Currency.Egg_green
            )
        {
            if (!prop.Data.isFull)
            {
                // Count is read again after the flight, so it reflects addEggSort as it is now,
                // not as it was when the pop-up began.
                long index = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count;
                SetTreasureBoxAniColor(index, false, true);
            }
        }   
    }

    /// <summary>
    /// Builds a currency icon at startPos and runs two linear tweens of equal length, one moving it
    /// to target and one shrinking it to half scale. The move tween disposes the icon when it
    /// completes, so the returned object must not be used after moveTime.
    /// </summary>
    public static UI_GameUICreateBaoxianxiang_icon CreateTreasureBoxMoveTarget(UI_AddCurrencyPropEvent prop, GComponent parant, Vector2 startPos, Vector2 target, float moveTime)
    {
        var go = UI_GameUICreateBaoxianxiang_icon.CreateInstance();
        var currency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)prop.Data.currency);
        go.m_icon.icon = UIPackage.GetItemURL(currency.btnIconName[0], currency.btnIconName[1]);
        go.xy = startPos;
        var temp1 = go.scale;
        // The getter always returns startPos; DOTween reads it once at start, so the tween runs
        // from startPos to target.
        DOTween.To(() =>
        {
            return startPos;
        }, (r) =>
        {
            go.xy = r;
        }, target, moveTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            go.Dispose();
        });

        DOTween.To(() =>
        {
            return temp1;
        }, (r) =>
        {
            go.scale = r;
        }, Vector2.one * 0.5f, moveTime).SetEase(Ease.Linear);
        // The icon is added after both tweens are set up, so it is never shown at its default
        // position.
        parant.AddChild(go);
        return go;
    }

    /// <summary>
    /// Slots below number are shown, or all slots when isFull. They play the red animation when
    /// full and the white one otherwise, and the rest are hidden. E.g. number 2, isShow true: slots
    /// 0 and 1 are white, slot 1 also scales in, slots 2 and up are hidden.
    /// </summary>
    public void SetTreasureBoxAniColor(long number, bool isFull, bool isShow)
    {

        for (int i = 0; i < _fui.m_List_Baoxiang.numChildren; i++)
        {
            UI_daoju prop = _fui.m_List_Baoxiang.GetChildAt(i) as UI_daoju;
            if (i < number || isFull)
            {
                //改变图标
                if (i < SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count)
                {
                    var currency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>
                        (SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort[i]);
                    prop.m_icon.icon = UIPackage.GetItemURL(currency.btnIconName[0], currency.btnIconName[1]);
                }

                prop.visible = true;
                if (isFull)
                {
                    prop.t_Ani_rad.Play();
                }
                else
                {
                    prop.t_Ani_white.Play();
                }

                if (isShow && i == number - 1)
                {
                    prop.t_Ani_smallToScale.Play();
                }
            }
            else
            {
                prop.visible = false;
            }
        }
    }

    /// <summary>
    /// Prefills ten buffer icons; AddBufferIcon only dequeues and never creates new ones.
    /// </summary>
    public void CreateUIShuxingPool()
    {
        for (int i = 0; i < 10; i++)
        {
            var ui = UI_shuxing1.CreateInstance();
            _shuxingPool.Enqueue(ui);
        }
    }

    /// <summary>
    /// Removes and disposes every child of m_List; in FairyGUI an end index of -1 means through the
    /// last child.
    /// </summary>
    private void ClearBufferIcon()
    {
        _fui.m_List.RemoveChildren(0, -1, true);
    }

    /// <summary>
    /// Removes only the first icon whose type matches, then returns it to the pool. A type with no
    /// icon is ignored.
    /// </summary>
    private void RemoveBufferIcon(BufferState state)
    {
        for (int i = 0; i < buffers.Count; i++)
        {
            UI_shuxing1 temp = buffers[i];
            if (temp.state.type == state.type)
            {
                _fui.m_List.RemoveChild(temp);
                buffers.RemoveAt(i);
                _shuxingPool.Enqueue(temp);
                break;
            }
        }
    }

    /// <summary>
    /// Adds at most one icon per BufferType. The four listed types never get an icon, and
    /// Prop_DoubleScore is shown through the score multiplier animation instead.
    /// </summary>
    private void AddBufferIcon(BufferState state)
    {
        if (state.type == BufferType.None ||
            state.type == BufferType.Prop_DoubleScore ||
            state.type == BufferType.Dizziness ||
            state.type == BufferType.Accelerate) { return; }
        UI_shuxing1 buffer = GetBufferIcon(state.type);
        if (buffer != null) { return; }//已经存在则不再添加
        // Queue.Dequeue throws InvalidOperationException when empty, so at most ten icons can be
        // shown at once.
        buffer = _shuxingPool.Dequeue();
        buffer.InitBuffer(state);
        buffers.Add(buffer);
        _fui.m_List.AddChild(buffer);
    }

    private UI_shuxing1 GetBufferIcon(BufferType type)
    {
        for (int i = 0; i < buffers.Count; i++)
        {
            UI_shuxing1 temp = buffers[i];
            if (temp.state.type == type) { return temp; }
        }
        return null;
    }

    /// <summary>
    /// Lets each shown icon update itself; it does not remove icons, which happens only through
    /// ui_remove_buffer.
    /// </summary>
    private void UpdateBufferIcon()
    {
        for (int i = 0; i < buffers.Count; i++)
        {
            buffers[i].UpdateBuffer();
        }
    }

    /// <summary>
    /// Set by InitScoreV2; UpdateScoreV2 and SetPropList assume it is not null.
    /// </summary>
    private SUser user;

    /// <summary>
    /// Run distance at the last scored step; the next step adds points for the distance covered
    /// since then.
    /// </summary>
    private float _lastDistance;

    /// <summary>
    /// Fractional points carried into the next step, so truncating each step to a long loses
    /// nothing over the run.
    /// </summary>
    private float _scoreRemainder;

    /// <summary>
    /// Both the smallest record that brings up the high-score panel and the smallest approach
    /// window for it.
    /// </summary>
    private const int HIGH_SCORE_UI_DISTANCE = 1000;
    /// <summary>
    /// High score captured at restart. It stays fixed for the run while user.highScores may rise.
    /// </summary>
    private float lastHigth;
    /// <summary>
    /// Set once the run passes the record, so the approach panel is not shown again in this run.
    /// </summary>
    private bool isHigthOut;

    private void InitScoreV2()
    {
        user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        lastHigth = user.highScores;
        isHigthOut = false;
    }

    /// <summary>
    /// Scores at the physics rate, so with a paused timeScale of 0 no FixedUpdate runs and the
    /// score stops.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateScoreV2();
    }

    /// <summary>
    /// Gives a score equal to the effective multiplier times run distance, adds only the increase
    /// to CurGameScore, handles the high-score panel, and raises the stored record once the run
    /// passes it.
    /// </summary>
    public void UpdateScoreV2()
    {
        int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
        float distance = TerrainManagerV3.CurRunDistance;
        var score = (long)(scoreMultiple * distance);
        if (_tempScore == score)
        {
            return;
        }
        // E.g. multiplier 2, last distance 10.0, now 10.3, remainder 0.4: raw = 0.6 + 0.4 = 1.0,
        // so 1 point is added and the remainder becomes 0.
        float rawAddScore = scoreMultiple * Mathf.Abs(_lastDistance - TerrainManagerV3.CurRunDistance) + _scoreRemainder;
        var addScore = (long)rawAddScore;
        _scoreRemainder = rawAddScore - addScore;
        _lastDistance = TerrainManagerV3.CurRunDistance;
        _tempScore = score;
        SingletonManagerBase<TaskManager>.GetInstance().CoverTaskPlan(TaskType.traveled, distance);
        // The displayed value is read before this step's addScore is added to CurGameScore.
        _fui.m_BJ_defen.SetScore(SingletonManagerBase<GameManager>.GetInstance().CurGameScore);
        SingletonManagerBase<GameManager>.GetInstance().CurGameScore += addScore;

        // The panel appears within max(10% of the record, 1000) points of it, and only when the
        // record is above 1000. E.g. record 20000 gives a window of 2000, so at score 18500 it
        // shows 1500 left. Record 5000 gives 500, raised to 1000.
        float scoreLimit = lastHigth - score;
        float limit = lastHigth * 0.1f;
        if (limit < HIGH_SCORE_UI_DISTANCE) limit = HIGH_SCORE_UI_DISTANCE;
        if (lastHigth > HIGH_SCORE_UI_DISTANCE && scoreLimit <= limit && !isHigthOut)
        {
            // IsShowHighScores lives on GameManager, so the intro animation plays only once while
            // that flag stays set.
            if (!SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores)
            {
                _fui.m_gaofen.visible = true;
                _fui.t_Ani_ShowHighScore.Play();
                SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores = true;
            }


            // Passing the record hides the panel in reverse, blocks any further panel this run,
            // and plays the top-score effect.
            if (scoreLimit < 0)
            {


                _fui.t_Ani_ShowHighScore.PlayReverse(() =>
                {
                    _fui.m_gaofen.visible = false;
                });
                isHigthOut = true;
                PlayTopScoreEffect();
            }
            else
            {
                _fui.m_gaofen.m_Text_fenshu.text = BXStringUtil.ForamtMoneyInt(scoreLimit);
            }
        }
        if (user.highScores < score)
        {
            user.highScores = score;
        }
    }

    /// <summary>
    /// Coroutine form of the scoring loop, with its own local user and lastHigth. It writes the
    /// absolute score into CurGameScore instead of adding increments, checks every frame while the
    /// score is unchanged, and waits 0.1 s after each change.
    /// </summary>
    private IEnumerator UpdateScore()
    {
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        float lastHigth = user.highScores;
        isHigthOut = false;

        while (true)
        {
            int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
            float distance = TerrainManagerV3.CurRunDistance;
            var score = (long)(scoreMultiple * distance);
            if (_tempScore == score)
            {
                // Yielding any plain value resumes the coroutine on the next frame.
                yield return 1;
                continue;
            }

            _tempScore = score;
            SingletonManagerBase<TaskManager>.GetInstance().CoverTaskPlan(TaskType.traveled, distance);
            _fui.m_BJ_defen.SetScore(score);
            SingletonManagerBase<GameManager>.GetInstance().CurGameScore = score;

            float scoreLimit = lastHigth - score;
            float limit = lastHigth * 0.1f;
            if (limit < HIGH_SCORE_UI_DISTANCE) limit = HIGH_SCORE_UI_DISTANCE;
            if (lastHigth > HIGH_SCORE_UI_DISTANCE && scoreLimit <= limit
                && !isHigthOut)
            {
                if (!SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores)
                {
                    _fui.m_gaofen.visible = true;
                    _fui.t_Ani_ShowHighScore.Play();
                    SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores = true;
                }


                if (scoreLimit < 0)
                {


                    _fui.t_Ani_ShowHighScore.PlayReverse(() =>
                    {
                        _fui.m_gaofen.visible = false;
                    });
                    isHigthOut = true;
                    PlayTopScoreEffect();
                }
                else
                {
                    _fui.m_gaofen.m_Text_fenshu.text = BXStringUtil.ForamtMoneyInt(scoreLimit);
                }
            }
            if (user.highScores < score)
            {
                user.highScores = score;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    private EffectBase gaofenEffectBase;

    private GoWrapper gaofenwrapper;

    /// <summary>
    /// The effect keeps AutoRelease off so the pool does not reclaim it while it is wrapped. It
    /// lives inside m_gaofenTexiao until the TopScore transition ends and triggers
    /// ReleaseTopScoreEffect.
    /// </summary>
    private void PlayTopScoreEffect()
    {
        gaofenEffectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_gaofen);
        gaofenEffectBase.AutoRelease = false;
        gaofenEffectBase.ReStart(true);
        gaofenwrapper = new GoWrapper(gaofenEffectBase.gameObject);
        _fui.m_gaofenTexiao.SetNativeObject(gaofenwrapper);
        _fui.t_Ani_TopScore.Play(() =>
        {
            ReleaseTopScoreEffect();
        });
    }

    /// <summary>
    /// Null-checked and resets both fields, so a second call does nothing; DisposeWindow relies on
    /// this.
    /// </summary>
    private void ReleaseTopScoreEffect()
    {
        if (gaofenwrapper != null)
        {
            if (gaofenwrapper.wrapTarget != null)
            {
                gaofenwrapper.wrapTarget = null;
            }
            gaofenwrapper = null;
        }

        if (gaofenEffectBase != null)
        {
            gaofenEffectBase.DestoryThis();
            gaofenEffectBase = null;
        }
    }

    private void CallUpdateCurTIndex(Notification notif)
    {
        int index = (int)notif.Object;
    }

    /// <summary>
    /// notif.Object must be a boxed long, since unboxing to long fails for any other type. The
    /// counter animates to the new value over 0.2 s.
    /// </summary>
    private void CallAddGameGold(Notification notif)
    {
        long gold = (long)notif.Object;
        _fui.m_BJ_daojushuliang.UpdateCurrency(gold, 0.2f);
    }

    /// <summary>
    /// Recomputes the shown multiplier from the user's base value and GameManager's current factor
    /// instead of using the posted bool.
    /// </summary>
    private void CallDoubleScore(Notification notif)
    {
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        bool isDouble = (bool)notif.Object;
        int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
        _fui.m_BJ_defen.SetScoreMultiple(scoreMultiple);
    }

    /// <summary>
    /// Double score plays the multiplier animation here; AddBufferIcon then skips that type.
    /// </summary>
    private void CallAddBuffer(Notification notif)
    {
        BufferState state = (BufferState)notif.Object;
        if (state.type == BufferType.Prop_DoubleScore)
        {
            _fui.m_BJ_defen.PlayMultipleAction();
        }
        AddBufferIcon(state);
    }

    private void CallRemoveBuffer(Notification notif)
    {
        BufferState state = (BufferState)notif.Object;
        RemoveBufferIcon(state);
    }

    private void CallGameflashwhite(Notification notif)
    {
        _fui.t_Ani_Gameflashwhite.Play();
    }

    private void CallClearToBlack(Notification notif)
    {
        _fui.t_Ani_ClearToBlack.Play();
    }

    private void CallBlackToClear(Notification notif)
    {
        _fui.t_Ani_BlackToClear.Play();
    }

    /// <summary>
    /// data is an AddCurrencyPropEventData struct, as posted by PushGameUIAddCurrencyEvent.
    /// </summary>
    private void AddCurrencyPropEvent(Notification notif)
    {
        AddCurrencyPropEventData data = (AddCurrencyPropEventData)notif.Object;
        // A new pop-up is made when the pool is empty; pop-ups only go back to the pool in
        // OnUpdate after they finish.
        var ui = propUIPool.Count > 0 ? propUIPool.Dequeue() : UI_AddCurrencyPropEvent.CreateInstance();
        ui.Init(data);
        _fui.AddChild(ui);
        // Appending to the end makes it wait behind any pop-up still playing, because OnUpdate
        // handles index 0 only.
        propEvent.Add(ui);
    }

    /// <summary>
    /// Disposes the pooled UI objects, task icons, the top-score effect, the pop-ups still queued
    /// and the score widget before the base class disposes the window.
    /// </summary>
    public override void DisposeWindow()
    {
        foreach (var ui in _shuxingPool)
        {
            ui.Dispose();
        }

        foreach (var ui in propUIPool)
        {
            ui.Dispose();
        }

        _shuxingPool.Clear();
        propUIPool.Clear();

        _taskIcons.Clear();
        _fui.m_List_TaskInfo.RemoveChildren(0, -1, true);
        ReleaseTopScoreEffect();

        for (int i = 0; i < propEvent.Count; i++)
        {
            UI_AddCurrencyPropEvent ui  = propEvent[i];
            ui.Dispose();
        }
        _fui.m_BJ_defen.Dispose();
        base.DisposeWindow();
    }

    /// <summary>
    /// One SwipeGesture on the whole window feeds begin, move and end into the swipe handlers.
    /// </summary>
    private void RegisterSwipeCtrl()
    {
        SwipeGesture gesture = new SwipeGesture(_fui);
        gesture.onBegin.Add(OnSwipeBegin);
        gesture.onMove.Add(OnSwipeMove);
        gesture.onEnd.Add(OnSwipeEnd);
    }


    /// <summary>
    /// Resets the per-run score accumulators, swipe state, shown score and gold, and the buffer
    /// list. The multiplier comes from the user's base value only.
    /// </summary>
    private void InitData()
    {
        _lastDistance = 0f;
        _scoreRemainder = 0f;
        _tempScore = -1;
        _isPushInputEvent = false;
        _startSwipePos = Vector2.zero;
        _moveSwipePos = Vector2.zero;
        int defaultScoreMultiple = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
        long defaultScore = 0;
        _fui.m_BJ_defen.SetScoreMultiple(defaultScoreMultiple);
        _fui.m_BJ_defen.SetScore(defaultScore);
        _fui.m_BJ_daojushuliang.UpdateCurrency(0L, 0.0f);
        ClearBufferIcon();
    }

    /// <summary>
    /// The gesture's velocity is stored as the reference vector, and a new gesture may send a
    /// direction again.
    /// </summary>
    private void OnSwipeBegin(EventContext context)
    {
        SwipeGesture swipe = (SwipeGesture)context.sender;
        _startSwipePos = swipe.velocity;
        _isPushInputEvent = false;
    }

    /// <summary>
    /// Each move compares the latest velocity with the start. The first non-Non result is sent and
    /// then locks out the rest of the gesture.
    /// </summary>
    private void OnSwipeMove(EventContext context)
    {
        SwipeGesture swipe = (SwipeGesture)context.sender;
        _moveSwipePos = swipe.velocity;
        if (!_isPushInputEvent)
        {
            SwipeDirection dir = CheckGesture();
            if (dir != SwipeDirection.Non)
            {
                PushSwipe(dir);
                _isPushInputEvent = true;
            }
        }
    }

    private void OnSwipeEnd(EventContext context)
    {
        _isPushInputEvent = false;
    }

    /// <summary>
    /// Picks the axis with the larger change and uses its sign. Positive y maps to Down because
    /// FairyGUI's y axis points down. E.g. start (0,0), move (30,-50) gives Up. Equal magnitudes or
    /// no change give Non.
    /// </summary>
    private SwipeDirection CheckGesture()
    {
        float xDis = _moveSwipePos.x - _startSwipePos.x;
        float yDis = _moveSwipePos.y - _startSwipePos.y;

        if (Mathf.Abs(xDis) > Mathf.Abs(yDis) && xDis > 0)
        {
            return SwipeDirection.Right;
        }
        else if (Mathf.Abs(xDis) > Mathf.Abs(yDis) && xDis < 0)
        {
            return SwipeDirection.Left;
        }
        else if (Mathf.Abs(yDis) > Mathf.Abs(xDis) && yDis > 0)
        {
            return SwipeDirection.Down;
        }
        else if (Mathf.Abs(yDis) > Mathf.Abs(xDis) && yDis < 0)
        {
            return SwipeDirection.Up;
        }
        return SwipeDirection.Non;
    }

    private List<UI_BJ_icon> _taskIcons = new List<UI_BJ_icon>();

    private void ResetIcons()
    {
        TaskManager.TaskData data = SingletonManagerBase<TaskManager>.GetInstance().GetCurTask();
        _fui.m_List_TaskInfo.RemoveChildren(0, -1, true);
        _taskIcons.Clear();
        // taskPlan and taskMaxPlan are indexed in step with conditions, so all three must be the
        // same length. _taskIcons is rebuilt here, and later code reaches icons by condition
        // index.
        for (int i = 0; i < data.conditions.Count; i++)
        {
            var cInfo = data.conditions[i];
            int count = (int)data.stask.taskPlan[i];
            int maxCount = (int)data.stask.taskMaxPlan[i];
            var icon = UI_BJ_icon.CreateInstance();
            icon.SetData(cInfo, count, maxCount);
            _fui.m_List_TaskInfo.AddChild(icon);
            _taskIcons.Add(icon);
        }
    }

    /// <summary>
    /// The posted task data is passed to the coroutine, which reads only its state and day count;
    /// the rest comes from the current task.
    /// </summary>
    private void NotifTaskUpdate(Notification notif)
    {
        TaskManager.TaskData data = (TaskManager.TaskData)notif.Object;
        StartCoroutine(UpdateTaskStart(data));
    }

    /// <summary>
    /// The first condition's type picks the mode. For star-plan or monster-kill tasks, counts and
    /// the panel change only on finish; for other tasks the panel always shows and the values
    /// update after 0.8 s. A finished task grants its rewards after a further 2.5 s.
    /// </summary>
    private IEnumerator UpdateTaskStart(TaskManager.TaskData taskData)
    {
        TaskManager.TaskData task = SingletonManagerBase<TaskManager>.GetInstance().GetCurTask();
        // Assumes the current task has at least one condition and that _taskIcons was built from
        // that same task by ResetIcons.
        var cInf = task.conditions[0];
        var isFinish = taskData.stask.taskState == (int)TaskState.Finish;
        if (cInf.type == (int)ConditionType.tempStarsPlan || cInf.type == (int)ConditionType.monsterKill)
        {
            if (isFinish)
            {
                for (int i = 0; i < task.conditions.Count; i++)
                {
                    var cInfo = task.conditions[i];
                    var icon = _taskIcons[i];
                    int count = (int)task.stask.taskPlan[i];
                    int maxCount = (int)task.stask.taskMaxPlan[i];
                    if (cInf.type == (int)ConditionType.tempStarsPlan || cInf.type == (int)ConditionType.monsterKill)
                    {
                        icon.UpdateCount(cInfo, count, maxCount);
                    }
                }
                _fui.t_Ani_ShowTask.Play();
            }
        }
        else
        {
            _fui.t_Ani_ShowTask.Play();
        }
        // The count changes above play first; values and the completion state update after this
        // delay.
        yield return new WaitForSeconds(0.8f);

        for (int i = 0; i < task.conditions.Count; i++)
        {
            var cInfo = task.conditions[i];
            var icon = _taskIcons[i];
            int count = (int)task.stask.taskPlan[i];
            int maxCount = (int)task.stask.taskMaxPlan[i];
            if (cInf.type == (int)ConditionType.tempStarsPlan || cInf.type == (int)ConditionType.monsterKill)
            {
                if (isFinish)
                {
                    icon.UpdateValue(cInfo, count, maxCount,true);
                }
            }
            else
            {
                icon.UpdateValue(cInfo, count, maxCount, true);
            }
        }
        yield return new WaitForSeconds(2.5f);
        if (isFinish)
        {
       
            // Award rows are indexed by dayCount - 1, so day 1 reads TaskAwardInfoPO 0.
            int index = taskData.stask.dayCount - 1;
            TaskAwardInfoPO po = SingletonManagerBase<PropertyManager>
                .GetInstance().GetPrototypeValue<TaskAwardInfoPO>(index);
            for (int i = 0; i < po.awardsId.Count; i++)
            {
                int id = po.awardsId[i];
                var temp = SingletonManagerBase<PropertyManager>.GetInstance()
                    .GetPrototypeValue<AwardInfoPO>(id);
                SingletonManagerBase<AwardManager>.GetInstance().Award(temp);
                // value1 is the currency id and value2 the amount. Each reward is granted first,
                // then shown as a pop-up.
                PushGameUIAddCurrencyEvent((Currency)temp.value1, temp.value2);
            }

        }
    }

    /// <summary>
    /// Loops back into AddCurrencyPropEvent through the notification it registers. isFull is false,
    /// so box and egg rewards still fly into their slots.
    /// </summary>
    private void PushGameUIAddCurrencyEvent(Currency currency, int count)
    {
        AddCurrencyPropEventData data;
        data.addCount = count;
        data.currency = currency;
        data.isFull = false;
        NotificationCenter.DefaultCenter().PostNotification("u_g_event_add_cur", data);
    }

    /// <summary>
    /// Slides the prop list in after 4 s and out again 4 s later.
    /// </summary>
    private IEnumerator ShowPropList()
    {
        yield return new WaitForSeconds(4f);
        _fui.t_List_in.Play();
        yield return new WaitForSeconds(4f);
        _fui.t_List_out.Play();
    }

    /// <summary>
    /// Prop ids 1 to 4 add a buffer and report task progress with index 6 to 9; e.g. id 3 adds
    /// Magnet and reports 8. Other ids do nothing, so nothing is reported.
    /// </summary>
    private void BuyAndUseProp(FUIEventCallBack callBack)
    {
        PropValueInfoPO po = (PropValueInfoPO)callBack.data;
        int cindex = 0;
        switch (po.id)
        {
            case 1:
                {
                    SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Double);
                    cindex = 6;
                }
                break;
            case 2:
                {
                    SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
                    cindex = 7;
                }
                break;
            case 3:
                {
                    SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Magnet);
                    cindex = 8;
                }
                break;
            case 4:
                {
                    SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Plane);
                    cindex = 9;
                }
                break;
            default:
                break;
        }
        if (cindex != 0)
        {
            SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.useProp, cindex);
        }

    }

    /// <summary>
    /// Hides all four arrows first, so only the one for the requested direction is visible.
    /// </summary>
    public void SetTeachPause(GameTeachType type)
    {
        SetTeachResume();
        switch (type)
        {
            case GameTeachType.Up:
                _fui.m_Com_shang.visible = true;
                // In FairyGUI, Play with times -1 loops forever with no delay; the loop runs until
                // SetTeachResume hides the arrow.
                _fui.m_Com_shang.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Down:
                _fui.m_Com_xia.visible = true;
                _fui.m_Com_xia.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Left:
                _fui.m_Com_zuo.visible = true;
                _fui.m_Com_zuo.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Right:
                _fui.m_Com_you.visible = true;
                _fui.m_Com_you.t_12321321.Play(-1, 0, null);
                break;
        }
    }

    public void SetTeachResume()
    {
        _fui.m_Com_shang.visible = false;
        _fui.m_Com_xia.visible = false;
        _fui.m_Com_zuo.visible = false;
        _fui.m_Com_you.visible = false;
    }

    /// <summary>
    /// Moves the banner_insert_1 keyframe up by the banner height. The base y is 1155 on
    /// full-screen or notched devices and 1197 otherwise.
    /// </summary>
    protected override void ResetTransitionValue(Transition t)
    {
        base.ResetTransitionValue(t);
        if (Global.IsIOSPlatform())
        {
            if (!Global.HasRemoveAd())
            {
                // On iOS without ad removal the height is fixed, giving 1055 or 1097. iOS never
                // reaches the plugin path below.
                int height = 100;
                if (Global.isQuanMian() || Global.isLiuHai())
                {
                    t.SetValue("banner_insert_1", 0, 1155 - height);
                }
                else
                {
                    t.SetValue("banner_insert_1", 0, 1197 - height);
                }
            }
            return;
        }
        if (TeldanexAdManagr.IsUseBanner() == false)
        {
            return;
        }
        //高度可能为负数
        int bannerHeight = 100;
        // Other platforms use 100 unless the plugin config supplies banner_height; e.g. 150 gives
        // 1005 or 1047.
        if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            bannerHeight = BXGameConfigManager.GetPluginParamInt("bxTeldanexAd", "banner_height");
        }

        if (Global.isQuanMian() || Global.isLiuHai())
        {
            t.SetValue("banner_insert_1", 0, 1155 - bannerHeight);
        }
        else
        {
            t.SetValue("banner_insert_1", 0, 1197 - bannerHeight);
        }
    }

    /// <summary>
    /// Loads the package, creates the view under GRoot, and attaches this component to the view's
    /// GameObject. SetWindow then assigns _fui and runs OnInitWindow before the window is returned.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        var window = UI_GameUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_GameUIVO fuiWindow_ = window.displayObject.gameObject.AddComponent<FUIWindow_GameUIVO>();
        fuiWindow_.SetWindow(window);
        return fuiWindow_;
    }

    protected UI_GameUI _fui;

    /// <summary>
    /// _fui must be assigned before OnInitWindow, which uses it throughout.
    /// </summary>
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GameUI)window;
        OnInitWindow();
    }
}
