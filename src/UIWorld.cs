/*
 * Moves keyboard or pad focus between the buttons of a window's focus graph. CreateControlData
 * wraps a UWGraph, and the caller then sets changeFocusDel, btnVisible and moveFocusFinishDel,
 * because SetDefaultFocus and MoveFocusDir call them with no null checks. SetDefaultFocus must run
 * first so that curContainerName names a container. Each container keeps its own curIndex, and
 * MoveFocusDir shifts it within that one container only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIWorld
{
    public enum UWLinkPinDir
    {
        Top,
        Bottom,
        Left,
        Right,
    }

    /// <summary>
    /// 焦点图资源 (UWCtrl/UW_窗口名): 窗口里可获得焦点的容器和按钮.
    /// </summary>
    public class UWGraph : ScriptableObject
    {
        public List<UWForFUIContainer> containers = new List<UWForFUIContainer>();
    }
}

/// <summary>
/// 焦点图里的按钮: 名字和它触发的事件名.
/// </summary>
public class UWForFUIButton
{
    public string name;
    public string eventName;
}

/// <summary>
/// 焦点图里的容器: 一列按钮, curIndex 为当前焦点所在按钮.
/// </summary>
public class UWForFUIContainer
{
    public string name;
    public List<UWForFUIButton> btns = new List<UWForFUIButton>();
    public int curIndex;

    public UWForFUIButton GetBtnByName(string btnName)
    {
        return btns.Find(b => b.name == btnName);
    }
}

/// <summary>
/// 窗口的焦点控制: 方向键在当前容器的按钮间移动焦点 (上/左为前一个, 下/右为后一个).
/// </summary>
public class UWForFUIContorlData
{
    public Action<string, string, bool> changeFocusDel;
    public Action<string, string> eventBtn;
    public Func<string, string, bool> btnVisible;
    public Action<string, string> moveFocusFinishDel;
    public string curContainerName;
    private UIWorld.UWGraph _graph;

    public static UWForFUIContorlData CreateControlData(UIWorld.UWGraph graph)
    {
        return new UWForFUIContorlData { _graph = graph };
    }

    public UWForFUIContainer GetContainerByName(string containerName)
    {
        return _graph.containers.Find(c => c.name == containerName);
    }

    public string GetCutBtnName(string containerName)
    {
        UWForFUIContainer container = GetContainerByName(containerName);
        return container.btns[container.curIndex].name;
    }

    public void SetDefaultFocus()
    {
        // Needs at least one container. Its curIndex is not reset, so focus returns to the button
        // that container had last.
        curContainerName = _graph.containers[0].name;
        changeFocusDel(curContainerName, GetCutBtnName(curContainerName), true);
    }

    public void MoveFocusDir(UIWorld.UWLinkPinDir dir)
    {
        UWForFUIContainer container = GetContainerByName(curContainerName);
        int step = (dir == UIWorld.UWLinkPinDir.Top || dir == UIWorld.UWLinkPinDir.Left) ? -1 : 1;
        int next = container.curIndex + step;
        // Skips hidden buttons: with curIndex 1 and Bottom, a hidden button 2 makes next 3. There
        // is no wrap, so running off either end leaves focus where it was.
        while (next >= 0 && next < container.btns.Count && !btnVisible(container.name, container.btns[next].name))
        {
            next += step;
        }
        if (next < 0 || next >= container.btns.Count)
        {
            return;
        }
        // The old button loses focus before curIndex changes. Then the new one gains focus and the
        // finish callback fires.
        changeFocusDel(container.name, container.btns[container.curIndex].name, false);
        container.curIndex = next;
        changeFocusDel(container.name, container.btns[next].name, true);
        moveFocusFinishDel(container.name, container.btns[next].name);
    }
}
