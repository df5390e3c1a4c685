/*
 * Handlers are called synchronously by name from one list held by a lazily created shared center.
 * Each post first drops observers whose target is a destroyed engine object, then calls the
 * matching handlers in the order they were added, all with the same Notification.
 */
using System.Collections.Generic;

/// <summary>
/// 一条通知: Object 和 data 是发送方附带的数据.
/// </summary>
public class Notification
{
    public object Object;
    public object[] data;
}

/// <summary>
/// 按名字派发通知. 观察者用 RemoveObserver 退订; 已销毁的引擎对象不再收到通知.
/// </summary>
public class NotificationCenter
{
    private class Observer
    {
        public object target;
        public string name;
        public NotificationHandler handler;
    }

    public delegate void NotificationHandler(Notification notification);

    private static NotificationCenter _defaultCenter;
    private List<Observer> _observers = new List<Observer>();

    public static NotificationCenter DefaultCenter()
    {
        if (_defaultCenter == null)
        {
            _defaultCenter = new NotificationCenter();
        }
        return _defaultCenter;
    }

    public void AddObserver(object observer, NotificationHandler handler, string name)
    {
        // There is no duplicate check, so adding the same observer twice under one name calls its
        // handler twice per post.
        _observers.Add(new Observer { target = observer, name = name, handler = handler });
    }

    public void RemoveObserver(object observer)
    {
        // Removes every subscription of this target, under any name.
        _observers.RemoveAll(o => o.target == observer);
    }

    public void PostNotification(string name, object obj = null, object[] data = null)
    {
        _observers.RemoveAll(o => o.target is UnityEngine.Object && (UnityEngine.Object)o.target == null);
        Notification notification = new Notification { Object = obj, data = data };
        // FindAll iterates a copy, so handlers may add or remove observers during dispatch without
        // breaking the loop.
        foreach (Observer o in _observers.FindAll(o => o.name == name))
        {
            o.handler(notification);
        }
    }
}
