/*
 * Opens and closes screens described by UIInterfacePO rows. ShowInterface instantiates the row's
 * prefab under the root and builds each window in windowIds through that window class's static
 * CreateWindow, and DisposeInterface tears the windows and the screen down again. ChangeInterface
 * first lets AutoChangeSceneDelegate take over; otherwise AutoForceOpenInterface replaces the
 * current screen and pushes it onto _lastInterfaceId, which BackInterface pops. Each frame, the
 * current screen's shown windows read the back key unless a popup holds the input.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 界面管理: 按 UIInterfacePO 打开/销毁界面 (预制体 FUIPath.UIPrefabPath + interfacePath) 和它 windowIds 里的窗口,
/// 并记下被切换掉的界面, 供 BackInterface 返回.
/// </summary>
public class FUIManager : FUIManagerBase
{
    public static FUIManager Instance;

    /// <summary>
    /// 切换时被替换下的界面, BackInterface 从尾部取回.
    /// </summary>
    public List<FUIInterfaceId> _lastInterfaceId = new List<FUIInterfaceId>();
    /// <summary>
    /// 切换界面前询问是否要换场景; 返回 true 时由加载流程换好场景再打开界面.
    /// </summary>
    public Func<FUIInterfaceId, bool> AutoChangeSceneDelegate;
    /// <summary>
    /// 界面窗口上按下返回键.
    /// </summary>
    public Action GlobalPressB;
    /// <summary>
    /// 数据表里定义的按钮事件 (UIBtnEventPO) 交给游戏处理.
    /// </summary>
    public Action<UIBtnEventPO> CallCustomEvent;

    private FUIInterfaceId _curInterfaceId;

    protected override void AwakeBase()
    {
        base.AwakeBase();
        // Set from AwakeBase, so Instance stays null until this component has woken.
        Instance = this;
    }

    /// <summary>
    /// 每帧让当前界面的窗口读按键 (返回键); 有接收按键的弹窗时, 按键归弹窗 (FUIPopupManager).
    /// </summary>
    private void Update()
    {
        if (!IsShowInterface(_curInterfaceId) || SingletonManagerBase<FUIPopupManager>.GetInstance().IsPopupJoystick())
        {
            return;
        }
        UIInterfacePO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)_curInterfaceId);
        for (int i = 0; i < po.windowIds.Count; i++)
        {
            FUIWindowBase window = GetWindow((FUIWindowId)po.windowIds[i]);
            if (window != null && window.IsShow())
            {
                window.UpdateJoystick();
            }
        }
    }

    public static Type FUIWindowType(string name)
    {
        // A window named Home maps to the type FUIWindow_HomeVO. With no assembly in the name,
        // Type.GetType searches only the calling assembly and mscorlib, and gives null when
        // nothing matches.
        return Type.GetType("FUIWindow_" + name + "VO");
    }

    public T GetInterfaceById<T>(FUIInterfaceId id) where T : FUIInterfaceBase
    {
        // A screen of another type makes the cast throw; a screen that is not open comes back as
        // null.
        return (T)GetInterface(id);
    }

    public T GetWindowById<T>(FUIWindowId id) where T : FUIWindowBase
    {
        return (T)GetWindow(id);
    }

    /// <summary>
    /// 在当前界面之上打开界面, 不记历史 (Loading, 遮罩).
    /// </summary>
    public FUIInterfaceBase ShowInterface(FUIInterfaceId id)
    {
        // _curInterfaceId is left alone, so a screen opened only this way stays out of history and
        // Update does not poll its windows.
        UIInterfacePO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)id);
        GameObject prefab = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(FUIPath.UIPrefabPath + po.interfacePath, string.Empty, ResourceScope.All);
        GameObject obj = Instantiate(prefab);
        obj.transform.SetParent(_root);
        FUIInterfaceBase intf = obj.GetComponent<FUIInterfaceBase>();
        // The screen initialises before it is registered and before its windows exist, so
        // InitOnAwake cannot reach them.
        intf.InitOnAwake();
        AddInterface(id, intf);
        for (int i = 0; i < po.windowIds.Count; i++)
        {
            CreateWindow((FUIWindowId)po.windowIds[i]);
        }
        return intf;
    }

    /// <summary>
    /// 窗口类要有静态无参的 CreateWindow.
    /// </summary>
    private void CreateWindow(FUIWindowId id)
    {
        UIWindowPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIWindowPO>((int)id);
        // A window class without such a method leaves method null, and Invoke then fails.
        MethodInfo method = FUIWindowType(po.name).GetMethod("CreateWindow", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        FUIWindowBase window = (FUIWindowBase)method.Invoke(null, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().RegisterWindow(window);
        window.WindowPO = po;
        window.Id = id;
        // Hooked through PressB rather than to GlobalPressB itself, so a handler set on the
        // manager later still reaches every window.
        window.GlobalPressB = PressB;
        window.InitOnAwake();
        window.LoadUW();
        window.GetFuiWindow().MakeFullScreen();
        window.SetSortingOrder(po.sortingOrder);
        AddWindow(id, window);
    }

    private void PressB()
    {
        if (GlobalPressB != null)
        {
            GlobalPressB();
        }
    }

    /// <summary>
    /// 没打开的界面什么也不做.
    /// </summary>
    public void DisposeInterface(FUIInterfaceId id)
    {
        FUIInterfaceBase intf = GetInterface(id);
        if (intf == null)
        {
            return;
        }
        UIInterfacePO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)id);
        for (int i = 0; i < po.windowIds.Count; i++)
        {
            FUIWindowId windowId = (FUIWindowId)po.windowIds[i];
            FUIWindowBase window = GetWindow(windowId);
            if (window != null)
            {
                // Each window is disposed and unregistered before the screen itself goes, and a
                // window that is already gone is skipped.
                window.DisposeWindow();
                RemoveWindow(windowId);
            }
        }
        RemoveInterface(id);
        Destroy(intf.gameObject);
    }

    /// <summary>
    /// 切换到界面 id: 要换场景时交给加载流程, 否则直接替换当前界面.
    /// </summary>
    public void ChangeInterface(FUIInterfaceId id)
    {
        // When the delegate answers true, the current screen and the history stay untouched here.
        if (AutoChangeSceneDelegate != null && AutoChangeSceneDelegate(id))
        {
            return;
        }
        AutoForceOpenInterface(id);
    }

    /// <summary>
    /// 不问场景直接替换: 当前界面还开着就记入历史并销毁, 再打开 id.
    /// </summary>
    public void AutoForceOpenInterface(FUIInterfaceId id)
    {
        if (IsShowInterface(_curInterfaceId))
        {
            _lastInterfaceId.Add(_curInterfaceId);
            DisposeInterface(_curInterfaceId);
        }
        // Set before opening so that the new screen counts as current from here on.
        _curInterfaceId = id;
        ShowInterface(id);
    }

    /// <summary>
    /// 销毁当前界面, 打开历史里最后一个界面; 没有历史时什么也不做.
    /// </summary>
    public void BackInterface()
    {
        if (_lastInterfaceId.Count == 0)
        {
            return;
        }
        FUIInterfaceId id = _lastInterfaceId[_lastInterfaceId.Count - 1];
        _lastInterfaceId.RemoveAt(_lastInterfaceId.Count - 1);
        // The screen being left is not pushed onto history. Changing from Home to Game to Result
        // leaves history as Home, Game; going back shows Game and leaves only Home.
        DisposeInterface(_curInterfaceId);
        _curInterfaceId = id;
        ShowInterface(id);
    }

    public void ClearLastInterface()
    {
        _lastInterfaceId.Clear();
    }

    public void AddCustomLastInterfaceId(FUIInterfaceId id)
    {
        // Lets a caller add a screen for BackInterface to return to without opening it.
        _lastInterfaceId.Add(id);
    }
}
