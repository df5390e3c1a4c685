// Stands in for FairyGUI's events: the callback delegates, EventContext, EventListener and
// EventDispatcher. A listener calls its callbacks in the order they were added (a callback added
// twice runs twice); bubbling events run on the target, then on each parent up to the root.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        /// <summary>The dispatcher whose listener runs (an ancestor while an event bubbles).</summary>
        public EventDispatcher sender { get; internal set; }
    }

    public class EventListener
    {
        private readonly List<Delegate> _callbacks = new List<Delegate>();

        public void Add(EventCallback0 callback)
        {
            _callbacks.Add(callback);
        }

        public void Add(EventCallback1 callback)
        {
            _callbacks.Add(callback);
        }

        public void Remove(EventCallback0 callback)
        {
            _callbacks.Remove(callback);
        }

        public void Remove(EventCallback1 callback)
        {
            _callbacks.Remove(callback);
        }

        internal void Invoke(EventContext context)
        {
            foreach (Delegate callback in _callbacks.ToArray())
            {
                if (callback is EventCallback1 withContext)
                {
                    withContext(context);
                }
                else
                {
                    ((EventCallback0)callback)();
                }
            }
        }
    }

    public class EventDispatcher
    {
        private Dictionary<string, EventListener> _listeners;

        internal EventListener GetListener(string type)
        {
            if (_listeners == null)
            {
                _listeners = new Dictionary<string, EventListener>();
            }
            EventListener listener;
            if (!_listeners.TryGetValue(type, out listener))
            {
                listener = new EventListener();
                _listeners[type] = listener;
            }
            return listener;
        }

        /// <summary>The next dispatcher a bubbling event reaches (a GObject's parent).</summary>
        internal virtual EventDispatcher bubbleParent
        {
            get { return null; }
        }

        internal void BubbleEvent(string type)
        {
            for (EventDispatcher target = this; target != null; target = target.bubbleParent)
            {
                EventListener listener;
                if (target._listeners != null && target._listeners.TryGetValue(type, out listener))
                {
                    listener.Invoke(new EventContext { sender = target });
                }
            }
        }
    }
}
