// Stands in for FairyGUI's SwipeGesture: a swipe recogniser on a host object. The host's player
// swipes through UIDriver.Swipe, which reaches every gesture whose host is on screen and visible:
// onBegin (velocity zero), onMove (velocity along the direction, y growing downward), onEnd. The
// sender of each event is the gesture.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class SwipeGesture : EventDispatcher
    {
        internal static readonly List<SwipeGesture> all = new List<SwipeGesture>();
        internal readonly GObject host;

        static SwipeGesture()
        {
            EngineHost.Resetting += () => all.Clear();
        }

        public SwipeGesture(GObject host)
        {
            this.host = host;
            all.Add(this);
        }

        public Vector2 velocity { get; internal set; }

        public EventListener onBegin
        {
            get { return GetListener("onBegin"); }
        }

        public EventListener onMove
        {
            get { return GetListener("onMove"); }
        }

        public EventListener onEnd
        {
            get { return GetListener("onEnd"); }
        }
    }
}
