/*
 * Keeps one click handler per button and lets code fire a button by name. Each registration wraps
 * the delegate in a closure that carries the button, index and data, and stores that closure so it
 * can later be taken off onClick. LogoutWindow drops a window and releases every button inside it.
 * ForceEvent searches the registered windows newest first and otherwise falls back to the
 * UIBtnEventPO rows loaded by LoadEvent.
 */
using System.Collections.Generic;
using FairyGUI;

public delegate void CustomEventDelegate(FUIEventCallBack callBack);

/// <summary>
/// 按钮事件回调的参数: 触发的对象, 注册时给的下标和数据.
/// </summary>
public class FUIEventCallBack
{
    public GObject sender;
    public int index;
    public object data;
}

/// <summary>
/// 按钮事件: 每个按钮一个处理方法, 点击时带上注册时的数据调用. ForceEvent 按名字触发:
/// 先找已注册窗口里同名的按钮 (后注册的窗口优先), 没有时把同名的 UIBtnEventPO 交给 FUIManager.CallCustomEvent.
/// </summary>
public class FUIEventManager : SingletonManagerBase<FUIEventManager>
{
    private Dictionary<GObject, EventCallback0> _btnEvents = new Dictionary<GObject, EventCallback0>();
    private List<FUIWindowBase> _windows = new List<FUIWindowBase>();
    private Dictionary<string, UIBtnEventPO> _eventPOs = new Dictionary<string, UIBtnEventPO>();

    public void LoadEvent()
    {
        foreach (UIBtnEventPO po in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<UIBtnEventPO>().Values)
        {
            // Rows sharing an event name overwrite each other, so the last one read wins.
            _eventPOs[po.evenName] = po;
        }
    }

    public void AddCustomEvent(GObject btn, CustomEventDelegate del, object data = null)
    {
        AddCustomEventArray(btn, 0, del, data);
    }

    /// <summary>
    /// 同一按钮再次注册时替换原来的处理方法.
    /// </summary>
    public void AddCustomEventArray(GObject btn, int index, CustomEventDelegate del, object data = null)
    {
        // Dropping any old handler first also keeps Dictionary.Add from throwing on a button that
        // is already registered.
        ReleseBtn(btn);
        EventCallback0 call = () => del(new FUIEventCallBack { sender = btn, index = index, data = data });
        _btnEvents.Add(btn, call);
        btn.onClick.Add(call);
    }

    public void ReleseBtn(GObject btn)
    {
        EventCallback0 call;
        if (_btnEvents.TryGetValue(btn, out call))
        {
            btn.onClick.Remove(call);
            _btnEvents.Remove(btn);
        }
    }

    public void RegisterWindow(FUIWindowBase window)
    {
        _windows.Add(window);
    }

    /// <summary>
    /// 窗口注销时释放它里面所有按钮的事件.
    /// </summary>
    public void LogoutWindow(FUIWindowBase window)
    {
        _windows.Remove(window);
        // The keys are copied because ReleseBtn removes entries, and removing them while
        // enumerating the dictionary itself would break the loop.
        foreach (GObject btn in new List<GObject>(_btnEvents.Keys))
        {
            if (IsInside(btn, window.GetFuiWindow()))
            {
                ReleseBtn(btn);
            }
        }
    }

    public void ForceEvent(string eventName, GObject btnObj)
    {
        // Runs only when no button was passed, and stops after the first window that holds a
        // match; inside that window the last matching key seen wins.
        for (int i = _windows.Count - 1; i >= 0 && btnObj == null; i--)
        {
            foreach (GObject btn in _btnEvents.Keys)
            {
                if (btn.name == eventName && IsInside(btn, _windows[i].GetFuiWindow()))
                {
                    btnObj = btn;
                }
            }
        }
        EventCallback0 call;
        UIBtnEventPO po;
        // A button that is passed in but not registered falls through to the data-table row of the
        // same name.
        if (btnObj != null && _btnEvents.TryGetValue(btnObj, out call))
        {
            call();
        }
        else if (_eventPOs.TryGetValue(eventName, out po) && FUIManager.Instance.CallCustomEvent != null)
        {
            FUIManager.Instance.CallCustomEvent(po);
        }
    }

    private static bool IsInside(GObject obj, GComponent root)
    {
        // True when root is obj itself or one of its ancestors; a null root never matches.
        while (obj != null && obj != root)
        {
            obj = obj.parent;
        }
        return obj != null;
    }
}
