// Stands in for FairyGUI's GComponent (a container with children, controllers and transitions),
// GRoot (the screen root, 750x1334 design size) and Controller (a set of pages, one selected).
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        private readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();
        internal readonly List<Transition> transitions = new List<Transition>();
        public bool fairyBatching;

        public int numChildren
        {
            get { return _children.Count; }
        }

        /// <summary>Called once the view's children, controllers and transitions are in place.</summary>
        public virtual void ConstructFromXML(XML xml)
        {
        }

        public GObject AddChild(GObject child)
        {
            if (child.parent != null)
            {
                child.parent.RemoveChild(child);
            }
            _children.Add(child);
            child.parent = this;
            OnChildrenChanged();
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            return RemoveChild(child, false);
        }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            // Here the child is disposed when dispose is set even if it was not a child of this
            // component; FairyGUI's RemoveChild disposes only a child it found and removed.
            if (_children.Remove(child))
            {
                child.parent = null;
                OnChildrenChanged();
            }
            if (dispose)
            {
                child.Dispose();
            }
            return child;
        }

        public void RemoveChildren()
        {
            RemoveChildren(0, -1, false);
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
            {
                endIndex = _children.Count - 1;
            }
            for (int i = endIndex; i >= beginIndex; i--)
            {
                RemoveChild(_children[i], dispose);
            }
        }

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "'" + name + "' has " + _children.Count + " children, no child " + index);
            }
            return _children[index];
        }

        internal GObject GetChild(string childName)
        {
            return _children.Find(c => c.name == childName);
        }

        public GObject[] GetChildren()
        {
            return _children.ToArray();
        }

        public void SetChildIndex(GObject child, int index)
        {
            // A child not in this component is silently ignored here, unlike FairyGUI, which
            // throws an ArgumentException.
            if (_children.Remove(child))
            {
                _children.Insert(Math.Max(0, Math.Min(index, _children.Count)), child);
                OnChildrenChanged();
            }
        }

        public Controller GetControllerAt(int index)
        {
            return controllers[index];
        }

        public Transition GetTransition(string transName)
        {
            return transitions.Find(t => t.name == transName);
        }

        public Transition GetTransitionAt(int index)
        {
            return transitions[index];
        }

        internal virtual void OnChildrenChanged()
        {
        }

        public override void Dispose()
        {
            foreach (Transition t in transitions)
            {
                t.Stop();
            }
            foreach (GObject child in _children.ToArray())
            {
                child.Dispose();
            }
            base.Dispose();
        }

        /// <summary>A button's or label's title or icon: its "title"/"icon" child's when it has one.</summary>
        internal string GetPart(string partName, string own, bool isIcon)
        {
            GObject part = GetChild(partName);
            return part == null ? own : isIcon ? part.icon : part.text;
        }

        internal string SetPart(string partName, string value, bool isIcon)
        {
            GObject part = GetChild(partName);
            if (part != null && isIcon)
            {
                part.icon = value;
            }
            else if (part != null)
            {
                part.text = value;
            }
            return value;
        }
    }

    public class GRoot : GComponent
    {
        private static GRoot _inst;

        static GRoot()
        {
            EngineHost.Resetting += () => _inst = null;
        }

        private GRoot()
        {
            name = "GRoot";
            // The size stays at 750x1334 here; FairyGUI's GRoot takes its size from the screen and
            // the content scaler.
            SetSize(750, 1334);
        }

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot();
                }
                return _inst;
            }
        }

        /// <summary>Screen pixels per design unit: the host's screen is the design size.</summary>
        public static float contentScaleFactor
        {
            get { return 1f; }
        }
    }

    public class Controller
    {
        internal readonly string name;
        internal readonly List<string> pages;
        internal int selectedIndex;

        internal Controller(string controllerName, List<string> pageNames)
        {
            name = controllerName;
            pages = pageNames;
        }
    }
}
