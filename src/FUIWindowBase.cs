/*
 * Serves as the base behaviour for one FairyGUI window, holding its component, configuration
 * record and id, which the popup manager assigns before InitOnAwake and LoadUW. Start runs the
 * subclass ReStart hook, plays the IN transition and applies the banner setting; OnStart repeats
 * these only after Start has run once. When the configuration enables focus, LoadUW builds
 * navigation data from a graph asset whose callbacks route button events through FUIEventManager.
 * Back input plays an out transition that ends by asking FUIManager to go back, and disposal
 * unregisters the window and restores the banner state.
 */
using UnityEngine;
using FairyGUI;
using System;
using DG.Tweening;

public class FUIWindowBase : MonoBehaviour
{
    //UnityUI使用属性
    protected UIWindowPO _windowPO;
    protected Transform _thisTransform;
    //FUI使用属性
    protected GComponent _fUIWindow;
    protected FUIWindowId _id;
    /// <summary>
    /// A value of -1 or less means the window is not moved within the FairyGUI root.
    /// </summary>
    protected int _childIndex;
    /// <summary>
    /// 销毁后重新打开是否重新执行生命周期
    /// </summary>
    private bool _isReStart;
    /// <summary>
    /// LoadUW points this at EventBtnFinish, and the public property lets outside code replace it;
    /// it is called after a focus event is forced.
    /// </summary>
    private Action<string,string> _eventBtnFinishDel;
    /// <summary>
    /// Set while a transition plays; UpdateJoystick ignores input while it is set, and only the IN
    /// transition's callback clears it.
    /// </summary>
    protected bool _lockJoystack;
    /// <summary>
    /// Stays null when focus is disabled or the graph asset is missing; UpdateJoystick returns
    /// early in that case.
    /// </summary>
    protected UWForFUIContorlData _ctrlData;
    //手机返回键绑定
    protected Action _globalPressB;
    private bool _isDelayKeyDir;
    /// <summary>
    /// Countdown in unscaled seconds; key handling is skipped until it drops below zero after
    /// SetDelayKeyDir arms it with DELAY_KEY_TIME.
    /// </summary>
    private float _delayKeyDirTime;
    private const float DELAY_KEY_TIME = 0.2f;

    public FUIWindowId Id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    public UIWindowPO WindowPO
    {
        get
        {
            return _windowPO;
        }
        set
        {
            _windowPO = value;
        }
    }

    public Action<string, string> EventBtnFinishDel
    {
        get
        {
            return _eventBtnFinishDel;
        }
        set
        {
            _eventBtnFinishDel = value;
        }
    }

    public void LockJoystack()
    {
        _lockJoystack = true;
    }

    public void UnLockJoystack()
    {
        _lockJoystack = false;
    }

    protected void Awake()
    {
        _thisTransform = this.transform;
        ReAwake();
    }

    private void Start()
    {
        ReStart();
        OnAnimationIn();
        ShowPopupBanner();
        // Set after the steps so an OnStart call made before Start does nothing, leaving the work
        // to Start.
        _isReStart = true;
    }

    private void Update()
    {
        OnUpdate();
    }

    protected virtual void OnUpdate()
    {

    }

    public void OnStart()
    {
        if (_isReStart)
        {
            ReStart();
            OnAnimationIn();
            ShowPopupBanner();
        }
    }

    /// <summary>
    /// 设置插入界面索引值
    /// </summary>
    /// <param name="childIndex">Child index.</param>
    public virtual void SetChildIndex(int childIndex)
    {
        _childIndex = childIndex;
        // Only non-negative indices reorder the component in GRoot; this requires SetWindow to
        // have been called.
        if (childIndex > -1)
        {
            GRoot.inst.SetChildIndex(_fUIWindow, childIndex);
        }
    }

    /// <summary>
    /// 设置排序
    /// </summary>
    /// <param name="order"></param>
    public virtual void SetSortingOrder(int order)
    {
        _fUIWindow.sortingOrder = order;
    }

    /// <summary>
    /// 初始化绑定
    /// </summary>
    public virtual void InitOnAwake()
    {

    }

    /// <summary>
    /// 重绘
    /// </summary>
    public virtual void ReStart()
    {

    }

    /// <summary>
    /// 重绘唤醒
    /// </summary>
    public virtual void ReAwake()
    {

    }

    public virtual void SetWindow(GComponent window)
    {
        _fUIWindow = window;
    }

    /// <summary>
    /// 显示状态
    /// </summary>
    /// <returns></returns>
    public virtual bool IsShow()
    {
        // Reads the FairyGUI component's visible flag, so it reflects ShowWindow and HideWindow
        // calls.
        return _fUIWindow.visible;
    }

    public GComponent GetFuiWindow()
    {
        return _fUIWindow;
    }

    /// <summary>
    /// 重绘显示界面
    /// </summary>
    public virtual void ReShow()
    {

    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public virtual void ShowWindow()
    {
        _fUIWindow.visible = true;
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public virtual void HideWindow()
    {
        _fUIWindow.visible = false;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public virtual void DisposeWindow()
    {
        // Unregisters from events and notifications before disposing the component, then restores
        // banner state from the ad cache.
        SingletonManagerBase<FUIEventManager>.GetInstance().LogoutWindow(this);
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        _fUIWindow.Dispose();
        HidePopupBanner();
    }

    public Action GlobalPressB
    {
        set
        {
            _globalPressB = value;
        }
    }

    //UW等旁路系统

    public virtual void LoadUW()
    {
        // Reads the configuration by _id rather than the cached WindowPO, so Id must already be
        // set.
        UIWindowPO data = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIWindowPO>((int)_id);
        //没有开启焦点不初始化
        if (data.focus==0)
        {
            return;
        }
        // The asset path is the config name prefixed with UWCtrl/UW_, so a window named Shop loads
        // UWCtrl/UW_Shop; a missing asset leaves _ctrlData null.
        UIWorld.UWGraph graph = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<UIWorld.UWGraph>("UWCtrl/UW_" + data.name, string.Empty, ResourceScope.All);
        if(graph==null)
        {
            return;
        }
        _ctrlData = UWForFUIContorlData.CreateControlData(graph);
        // The callbacks are wired before SetDefaultFocus runs, so any callback it fires already
        // reaches this window's overrides.
        _ctrlData.changeFocusDel = ChangeFocus;
        _ctrlData.eventBtn = EventBtn;
        _ctrlData.btnVisible = BtnVisible;
        _ctrlData.moveFocusFinishDel = MoveFinish;
        _ctrlData.SetDefaultFocus();
        _eventBtnFinishDel = EventBtnFinish;
    }

    /// <summary>
    /// 统一事件派发
    /// 过滤焦点和非焦点
    /// </summary>
    /// <param name="btnName"></param>
    private void EventFinishDel(string containerName, string btnName)
    {
        if (_eventBtnFinishDel != null)
        {
            _eventBtnFinishDel(containerName, btnName);
        }
    }

    protected virtual void MoveFinish(string containerName, string btnName)
    {

    }

    protected virtual void EventBtnFinish(string containerName,string btnName)
    {

    }

    protected virtual bool BtnVisible(string containerName,string btnName)
    {
        return true;
    }

    protected virtual void ChangeFocus(string containerName,string btnName, bool isFocus)
    {
        if (isFocus)
        {
            Debug.Log("打开焦点:" + containerName + "|" + btnName);
        }
        else
        {
            Debug.Log("关闭焦点:" + containerName + "|" + btnName);
        }
    }

    protected virtual void EventBtn(string containerName,string btnName)
    {
        UWForFUIContainer container = _ctrlData.GetContainerByName(containerName);
        UWForFUIButton btn = container.GetBtnByName(btnName);
        // The button's configured eventName, not its own name, is the event forced on
        // FUIEventManager and passed on to the finish delegate.
        string btnDelName = btn.eventName;
        GObject btnObj = GetFocusObject(container.name, btn.name);
        // IsForceEvent lets a subclass veto the event; the base version always allows it, and the
        // base GetFocusObject supplies null as the target object.
        if (IsForceEvent(container.name, btn.name))
        {
            Debug.Log("焦点事件:" + containerName + "|" + btnName);
            SingletonManagerBase<FUIEventManager>.GetInstance().ForceEvent(btnDelName, btnObj);
            EventFinishDel(containerName, btnDelName);
        }
        else
        {
            Debug.Log("焦点事件拦截:" + containerName + "|" + btnName);
        }
    }

    protected virtual GObject GetFocusObject(string containerName, string btnName)
    {
        return null;
    }

    protected virtual bool IsForceEvent(string containerName, string btnName)
    {
        return true;
    }

    protected virtual void FocusEvent()
    {
        // Does the same as EventBtn for the currently focused button, except that the finish
        // delegate receives the button name instead of its eventName.
        string btnName = _ctrlData.GetCutBtnName(_ctrlData.curContainerName);
        if (IsForceEvent(_ctrlData.curContainerName, _ctrlData.GetCutBtnName(_ctrlData.curContainerName)))
        {
            GObject btnObj = GetFocusObject(_ctrlData.curContainerName, _ctrlData.GetCutBtnName(_ctrlData.curContainerName));
            SingletonManagerBase<FUIEventManager>.GetInstance().ForceEvent(
                  _ctrlData.GetContainerByName(_ctrlData.curContainerName).GetBtnByName(btnName).eventName, btnObj);
            EventFinishDel(_ctrlData.curContainerName, btnName);
        }
        else
        {
            Debug.Log("焦点事件拦截:" + _ctrlData.curContainerName + "|" + _ctrlData.GetCutBtnName(_ctrlData.curContainerName));
        }
    }

    public void UpdateJoystick()
    {
        if (_ctrlData == null)
        {
            return;
        }
        if (_lockJoystack)
        {
            return;
        }
        UpdateKey();
    }

    private void SetDelayKeyDir()
    {
        _isDelayKeyDir = true;
        _delayKeyDirTime = DELAY_KEY_TIME;
    }

    private void UpdateKeyDir()
    {
        // Unscaled time keeps the delay running while Time.timeScale is 0; at 60 frames per second
        // the 0.2 second delay lasts about 12 frames.
        _delayKeyDirTime -= Time.unscaledDeltaTime;
        if (_delayKeyDirTime < 0f)
        {
            _isDelayKeyDir = false;
        }
    }
    
    protected virtual void UpdateKey()
    {
        UpdateKeyDir();
        if (_isDelayKeyDir)
        {
            return;
        }

        // Unity reports the Android back button as Escape, so this path serves both; no other key
        // is handled here, and the direction and A handlers are only reachable from overrides or
        // other callers.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PressBLogic();
        }
    }

    /// <summary>
    /// 方向上逻辑
    /// </summary>
    protected virtual void PressUPLogic()
    {
        MoveFocusV(true);        
    }

    /// <summary>
    /// 方向下逻辑
    /// </summary>
    protected virtual void PressDOWNLogic()
    {
        MoveFocusV(false);
    }
    /// <summary>
    /// 方向左逻辑
    /// </summary>
    protected virtual void PressLEFTLogic()
    {
        MoveFocusH(true);
    }

    /// <summary>
    /// 方向右逻辑
    /// </summary>
    protected virtual void PressRIGHTLogic()
    {
        MoveFocusH(false);
    }
    protected virtual void MoveFocusV(bool isUP)
    {
        if (isUP)
        {
            _ctrlData.MoveFocusDir(UIWorld.UWLinkPinDir.Top);
        }
        else
        {
            _ctrlData.MoveFocusDir(UIWorld.UWLinkPinDir.Bottom);
        }
    }

    protected virtual void MoveFocusH(bool isLeft)
    {
        if (isLeft)
        {
            _ctrlData.MoveFocusDir(UIWorld.UWLinkPinDir.Left);
        }
        else
        {
            _ctrlData.MoveFocusDir(UIWorld.UWLinkPinDir.Right);
        }
    }

    /// <summary>
    /// A逻辑
    /// </summary>
    protected virtual void PressALogic()
    {
        FocusEvent();
    }

    /// <summary>
    /// B逻辑
    /// </summary>
    protected virtual void PressBLogic()
    {
        // The global callback runs first, then the out animation, which ends by calling
        // FUIManager.BackInterface.
        if (_globalPressB != null)
        {
            _globalPressB();
        }
        OnAnimationOut();
    }

    protected virtual void PressXLogic()
    {

    }
    protected virtual void PressMenuLogic()
    {

    }
    protected virtual void PressNum1()
    {

    }

    protected virtual void ResetTransitionValue(Transition t)
    {

    }

    /// <summary>
    /// 播放对应窗口打开动画
    /// </summary>
    public virtual void OnAnimationIn()
    {
        Transition t = _fUIWindow.GetTransition("IN");
        // When Global.isQuanMian or Global.isLiuHai returns true, XIN replaces IN even if it is
        // absent, and then no animation plays.
        if (Global.isQuanMian() || Global.isLiuHai())
        {
            t = _fUIWindow.GetTransition("XIN");
        }
        if (t != null)
        {
            ResetTransitionValue(t);
            LockJoystack();
            // Input stays locked until the transition completes.
            t.Play(() =>
            {
                UnLockJoystack();
            });
        }
    }

    /// <summary>
    /// 播放对应窗口关闭动画
    /// </summary>
    public virtual void OnAnimationOut()
    {
        // Tries OUT (or XOUT), then IN (or XIN) played backward, then calls BackInterface
        // directly; each branch ends with FUIManager.BackInterface.
        Transition t = _fUIWindow.GetTransition("OUT");
        if (Global.isQuanMian() || Global.isLiuHai())
        {
            t = _fUIWindow.GetTransition("XOUT");
        }
        if (t != null)
        {
            LockJoystack();
            t.Play(() =>
            {
                FUIManager.Instance.BackInterface();
            });
        }
        else
        {
            t = _fUIWindow.GetTransition("IN");
            if (Global.isQuanMian() || Global.isLiuHai())
            {
                t = _fUIWindow.GetTransition("XIN");
            }
            if (t != null)
            {
                LockJoystack();
                t.PlayReverse(() =>
                {
                    FUIManager.Instance.BackInterface();
                });
            }
            else
            {
                FUIManager.Instance.BackInterface();
            }
        }
    }
    protected virtual void ShowPopupBanner()
    {
        // A bannerType of -1 leaves the banner and its cache untouched, which HidePopupBanner
        // mirrors by also doing nothing.
        if (_windowPO.bannerType==-1)
        {
            return;
        }
        // 0 hides the banner and caches a hidden entry so the state can be restored later.
        if (_windowPO.bannerType == 0)
        {
            TeldanexAdManagr.GetInstance().SetBannerVisiable(false);
            TeldanexAdManagr.GetInstance().CacheBannerParam(false, string.Empty, string.Empty, string.Empty, string.Empty);
            if (TeldanexAdManagr.IsUseBanner())
            {
                Debug.Log(_windowPO.name + "不显示Banner，并缓存:" + TeldanexAdManagr.GetInstance().GetCancheCount());
            }
            return;
        }
        // Any other value is cached as a shown entry whose third argument is the type as text, for
        // example 3 becomes "3", then the banner is created and shown.
        BannerParams param = TeldanexAdManagr.GetInstance().CacheBannerParam(true,
        string.Empty,
        string.Empty + _windowPO.bannerType,
        string.Empty,
        string.Empty);
        TeldanexAdManagr.GetInstance().CreateBanner(param);
        TeldanexAdManagr.GetInstance().SetBannerVisiable(true);
        if (TeldanexAdManagr.IsUseBanner())
        {
            Debug.Log(_windowPO.name + "显示Banner 并缓存显示:" + TeldanexAdManagr.GetInstance().GetCancheCount());
        }
    }

    protected virtual void HidePopupBanner()
    {
        if (_windowPO.bannerType==-1)
        {
            return;
        }
        // The entry returned after removing this window's cache entry decides the result: a shown
        // entry recreates the banner, and null hides it.
        BannerParams param = TeldanexAdManagr.GetInstance().RemoveCurBannerCanche();
        if (param != null)
        {
            if (param.show)
            {
                if (TeldanexAdManagr.IsUseBanner())
                {
                    Debug.Log(_windowPO.name + "不显示Banner，缓存获取显示出Banner:" + TeldanexAdManagr.GetInstance().GetCancheCount());
                }
                TeldanexAdManagr.GetInstance().CreateBanner(param);
                TeldanexAdManagr.GetInstance().SetBannerVisiable(true);
            }
            else
            {
                if (TeldanexAdManagr.IsUseBanner())
                {
                    Debug.Log(_windowPO.name + "不显示Banner，缓存获取不显示:" + TeldanexAdManagr.GetInstance().GetCancheCount());
                    TeldanexAdManagr.GetInstance().SetBannerVisiable(false);
                }
            }
        }
        else
        {
            if (TeldanexAdManagr.IsUseBanner())
            {
                Debug.Log(_windowPO.name + "隐藏Banner:" + TeldanexAdManagr.GetInstance().GetCancheCount());
            }
            TeldanexAdManagr.GetInstance().SetBannerVisiable(false);
        }

    }
}
