/*
 * Keeps a stack of popup windows in a list whose last entry is the top. ShowPopup builds a window
 * by reflection from its configuration record, registers and initializes it, then pushes it and
 * renumbers sorting orders. Each frame, input is passed to the topmost visible window whose
 * configuration enables focus. Closing plays an out transition before the window is removed and
 * disposed, and sorting orders are renumbered after every push and removal.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class FUIPopupManager : SingletonManagerBase<FUIPopupManager>
{
    private List<FUIWindowBase> _popupStack;

    /// <summary>
    /// Offset added to every popup's sorting order; SetStartOrder changes it, but it only takes
    /// effect at the next push or removal.
    /// </summary>
    private int _startOrder;
    protected override void Awake()
    {
        base.Awake();
        _popupStack = new List<FUIWindowBase>();
    }

    private void Update()
    {
        UpdateJoystick();
    }

    public T GetWindowById<T>(FUIWindowId id) where T : FUIWindowBase
    {
        FUIWindowBase window = GetWindow(id);
        if (window != null)
        {
            return (T)window;
        }
        return null;
    }

    /// <summary>
    /// Scans bottom-up, so if two popups share an id the lower one is returned.
    /// </summary>
    protected virtual FUIWindowBase GetWindow(FUIWindowId id)
    {
        for (int i = 0; i < _popupStack.Count; i++)
        {
            if (_popupStack[i].Id == id)
            {
                return _popupStack[i];
            }
        }
        return null;
    }

    public FUIWindowBase GetTopControlWindow()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            FUIWindowId id = _popupStack[i].Id;
            // Reads the configuration by id from PropertyManager, whereas UpdateJoystick and
            // IsPopupJoystick use each window's cached WindowPO.
            UIWindowPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIWindowPO>((int)id);
            if (po.focus == 0)
            {
                continue;
            }
            FUIWindowBase window = _popupStack[i];
            if (!window.IsShow())
            {
                continue;
            }
            return window;
        }
        return null;
    }

    public virtual void UpdateJoystick()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            FUIWindowId id = _popupStack[i].Id;
            FUIWindowBase window = _popupStack[i];
            UIWindowPO po = window.WindowPO;
            if (po.focus == 0)
            {
                continue;
            }
            if (!window.IsShow())
            {
                continue;
            }
            // Only the first qualifying window from the top gets input; the break keeps popups
            // beneath it from reacting in the same frame.
            window.UpdateJoystick();
            break;
        }
    }

    public bool IsPopupJoystick()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            FUIWindowId id = _popupStack[i].Id;
            FUIWindowBase window = _popupStack[i];
            UIWindowPO po = window.WindowPO;
            if (po.focus == 0)
            {
                continue;
            }
            if (!window.IsShow())
            {
                continue;
            }
           
            return true;
        }
        return false;
    }

    public void SetStartOrder(int orderId)
    {
        _startOrder = orderId;
    }

    public FUIWindowBase ShowPopup(FUIWindowId id)
    {
        return CreateWindow(id,-1);
    }

    private FUIWindowBase CreateWindow(FUIWindowId id, int childIndex)
    {
        // Steps: look up the config by numeric id, resolve the window type from its name, call
        // that type's parameterless static CreateWindow (public or not) and cast the result.
        UIWindowPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIWindowPO>((int)id);
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public;
        Type type = FUIManager.FUIWindowType(po.name);
        System.Reflection.MethodInfo method = type.GetMethod("CreateWindow", flags);
        object obj = method.Invoke(null, null);
        FUIWindowBase _interface = (FUIWindowBase)obj;
        SingletonManagerBase<FUIEventManager>.GetInstance().RegisterWindow(_interface);
        // WindowPO and Id must be set before LoadUW, which looks up the configuration again by Id;
        // the child index of -1 leaves the window's position in the FairyGUI root unchanged.
        _interface.WindowPO = po;
        _interface.Id = id;
        _interface.SetChildIndex(childIndex);
        _interface.InitOnAwake();
        _interface.LoadUW();
        _interface.GetFuiWindow().MakeFullScreen();
        AddPopup(_interface);
        return _interface;
    }

    private void AddPopup(FUIWindowBase window)
    {
        _popupStack.Add(window);
        SyncSortingOrder();
    }

    /// <summary>
    /// Searches from the top down. The entry is looked up again when the animation ends, so the
    /// stack may change while that animation plays.
    /// </summary>
    public void ClosePopup(FUIWindowBase window, bool now = false)
    {
        if (hasAnyPopup)
        {
            for (int i = _popupStack.Count - 1; i >= 0; i--)
            {
                FUIWindowBase item = _popupStack[i];
                if (item == window)
                {
                    // With now set the window is disposed at once; otherwise disposal waits for
                    // the transition callback.
                    OutPopAction(item, () => { DisposePopupWindow(item); }, now);
                    break;
                }
            }
        }
    }

    private void DisposePopupWindow(FUIWindowBase window)
    {
        int stackIndex = _popupStack.IndexOf(window);
        // A window already removed, for example by a second close whose animation finished later,
        // is ignored here.
        if (stackIndex < 0)
        {
            return;
        }
        _popupStack.RemoveAt(stackIndex);
        window.DisposeWindow();
        SyncSortingOrder();
    }

    private void OutPopAction(FUIWindowBase window, Action action,bool isNow)
    {
        if (isNow)
        {
            action.Invoke();
            return;
        }
        // Prefers the OUT transition, then the IN transition played backward, and runs the action
        // immediately when neither exists.
        Transition t = window.GetFuiWindow().GetTransition("OUT");
        if (t != null)
        {
            t.Play(() =>
            {
                action.Invoke();
            });
        }
        else
        {
            t = window.GetFuiWindow().GetTransition("IN");
            if (t != null)
            {
                t.PlayReverse(() =>
                {
                    action.Invoke();
                });
            }
            else
            {
                action.Invoke();
            }
        }
    }

    public void CloseTop()
    {
        if (hasAnyPopup)
        {
            ClosePopup(_popupStack[_popupStack.Count - 1]);
        }
    }

    public void ClosePopups()
    {
        // Disposes every popup immediately, top first, without transitions and without
        // renumbering, since the stack ends empty.
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            FUIWindowBase item = _popupStack[i];
            item.DisposeWindow();
        }
        _popupStack.Clear();
    }

    public bool hasAnyPopup
    {
        get
        {
            return _popupStack.Count > 0;
        }
    }

    private void SyncSortingOrder()
    {
        for (int i = 0; i < _popupStack.Count; i++)
        {
            FUIWindowBase bottom = _popupStack[0];
            FUIWindowBase item = _popupStack[i];
            // Every order is based on the bottom popup's configured sortingOrder: with a bottom
            // value of 100, _startOrder 0 and three popups, the orders are 100, 101 and 102, and
            // upper windows' own configured values are not used.
            item.SetSortingOrder(bottom.WindowPO.sortingOrder+ _startOrder + i);
        }
    }
}
