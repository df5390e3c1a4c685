/*
 * Provides the registry a UI manager uses for its open windows and interfaces, each held twice: in
 * a dictionary keyed by id and in a list kept in insertion order. The Add and Remove methods keep
 * the two collections in step, while the Get and IsBe lookups scan the list and compare each
 * object's own id. The root Transform is bound from the DLL manager's component slot 0.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

public class FUIManagerBase : DynamicScriptBase
{
    protected Transform _root;
    /// <summary>
    /// Dictionary.Add throws on a duplicate id before the list is touched, so a second add of the
    /// same id leaves both collections unchanged.
    /// </summary>
    protected Dictionary<FUIWindowId, FUIWindowBase> _allWindow = new Dictionary<FUIWindowId, FUIWindowBase>();
    private List<FUIWindowBase> _windowsList = new List<FUIWindowBase>();
    protected Dictionary<FUIInterfaceId, FUIInterfaceBase> _allInterface = new Dictionary<FUIInterfaceId, FUIInterfaceBase>();
    private List<FUIInterfaceBase> _interfaceList = new List<FUIInterfaceBase>();

    public Dictionary<FUIInterfaceId, FUIInterfaceBase> AllInterface
    {
        get { return _allInterface; }
    }

    protected override void BindingCompent(DllManager dllManager)
    {
        dllManager.BindingCompent<Transform>(_thisTransform, 0, out _root);
    }

    protected override void AwakeBase()
    {
        
    }

    protected virtual FUIInterfaceBase GetInterface(FUIInterfaceId typeId)
    {
        for (int i = 0; i < _interfaceList.Count; i++)
        {
            if (_interfaceList[i].InterFaceId == typeId)
            {
                return _interfaceList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Checks only dictionary membership, so it is true for any interface added and not yet
    /// removed, whether or not it is visible.
    /// </summary>
    public virtual bool IsShowInterface(FUIInterfaceId typeId)
    {
        if (_allInterface.ContainsKey(typeId))
        {
            return true;
        }
        return false;
    }

    protected virtual void AddInterface(FUIInterfaceId typeId, FUIInterfaceBase intf)
    {
        _allInterface.Add(typeId, intf);
        _interfaceList.Add(intf);
    }

    protected virtual void RemoveInterface(FUIInterfaceId typeId)
    {
        _allInterface.Remove(typeId);
        // Only the first list entry with a matching id is removed; the break also stops the loop
        // before indices shift after the removal.
        for (int i = 0; i < _interfaceList.Count; i++)
        {
            if (_interfaceList[i].InterFaceId == typeId)
            {
                _interfaceList.Remove(_interfaceList[i]);
                break;
            }
        }
    }

    protected virtual FUIWindowBase GetWindow(FUIWindowId id)
    {
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == id)
            {
                return _windowsList[i];
            }
        }
        return null;
    }

    protected virtual void AddWindow(FUIWindowId typeId, FUIWindowBase window)
    {
        _allWindow.Add(typeId, window);
        _windowsList.Add(window);
    }

    protected virtual void RemoveWindow(FUIWindowId typeId)
    {
        _allWindow.Remove(typeId);
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == typeId)
            {
                _windowsList.Remove(_windowsList[i]);
                break;
            }
        }
    }

    protected virtual bool IsBeWindow(FUIWindowId typeId)
    {
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == typeId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// None is logged as undefined and its numeric value is left out.
    /// </summary>
    public static void DebugInterfaceLog(FUIInterfaceId typeId, string content)
    {
        if (typeId == FUIInterfaceId.None)
        {
            Debug.Log("未定义Interface!" + typeId + "|" + content);
            return;
        }
        // Other ids are logged as the content, the enum name and its numeric value, joined by
        // vertical bars.
        Debug.Log(content + "|" + typeId + "|" + (int)typeId);
    }

    public static void DebugWindowLog(FUIWindowId id, string content)
    {
        // NONE takes the same early-return branch as the interface version and logs the same
        // message text.
        if (id== FUIWindowId.NONE)
        {
            Debug.Log("未定义Interface!" + id + "|" + content);
            return;
        }
        Debug.Log(content + "|" + id + "|" + (int)id);
    }
}
