// Stands in for FairyGUI's GList and its ScrollPane. Items are real children. Setting numItems on
// a plain list makes that many children from defaultItem (reusing removed ones) and renders each
// through itemRenderer. A virtual looping list (SetVirtualAndLoop) keeps as children only the items
// in view: slot k of the endless row sits at x = k * itemWidth and shows item k mod numItems.
// Plain lists lay their children out in a column, or a row when the view says layout="row".
// Scrolling moves posX (clamped to the content unless looping), fires onScroll at once and, when
// animated, onScrollEnd one UITicker play time later.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    /// <summary>
    /// Keeps a list's children in step with numItems and the scroll position. A plain list resizes
    /// and re-renders its children in place. A looping list takes its slots in view from
    /// ScrollPane.posX and the width of its first child (or of a pooled item made for this), so
    /// each posX change on a looping list passes through RenderInView. ScrollPane in turn reads the
    /// list's content width, view width and loop flag.
    /// </summary>
    public delegate void ListItemRenderer(int index, GObject item);

    public class GList : GComponent
    {
        public ListItemRenderer itemRenderer;
        internal string defaultItem;
        internal bool rowLayout;
        private readonly List<GObject> _pool = new List<GObject>();
        private bool _loop;
        private int _numItems;
        private ScrollPane _scrollPane;

        public ScrollPane scrollPane
        {
            get
            {
                if (_scrollPane == null)
                {
                    _scrollPane = new ScrollPane(this);
                }
                return _scrollPane;
            }
        }

        public float viewWidth
        {
            get { return width; }
        }

        public int numItems
        {
            get { return _loop ? _numItems : numChildren; }
            set
            {
                if (_loop)
                {
                    _numItems = value;
                    RenderInView();
                    return;
                }
                while (numChildren > value)
                {
                    _pool.Add(RemoveChild(GetChildAt(numChildren - 1)));
                }
                while (numChildren < value)
                {
                    AddChild(NewItem());
                }
                for (int i = 0; i < value && itemRenderer != null; i++)
                {
                    itemRenderer(i, GetChildAt(i));
                }
            }
        }

        public void SetVirtualAndLoop()
        {
            _loop = true;
        }

        public int GetFirstChildInView()
        {
            if (_loop)
            {
                return _numItems == 0 ? -1 : Mod(FirstSlot(), _numItems);
            }
            for (int i = 0; i < numChildren; i++)
            {
                GObject child = GetChildAt(i);
                if (child.x + child.width > scrollPane.posX)
                {
                    return i;
                }
            }
            return -1;
        }

        public void ScrollToView(int index)
        {
            ScrollToView(index, false);
        }

        /// <summary>
        /// In this stub, ScrollToView always puts the item's left edge at the view's left edge.
        /// FairyGUI's ScrollToView without setFirst scrolls only as far as needed to bring the item
        /// into view.
        /// </summary>
        public void ScrollToView(int index, bool ani)
        {
            if (_loop)
            {
                int first = FirstSlot();
                scrollPane.SetPosX((first + Mod(index - first, _numItems)) * ItemWidth(), ani);
            }
            else
            {
                scrollPane.SetPosX(GetChildAt(index).x, ani);
            }
        }

        internal override void OnChildrenChanged()
        {
            if (_loop)
            {
                return;
            }
            float pos = 0f;
            foreach (GObject child in GetChildren())
            {
                if (rowLayout)
                {
                    child.SetXY(pos, 0f);
                    pos += child.width;
                }
                else
                {
                    child.SetXY(0f, pos);
                    pos += child.height;
                }
            }
        }

        internal float contentWidth
        {
            get
            {
                float w = 0f;
                foreach (GObject child in GetChildren())
                {
                    w = rowLayout ? w + child.width : Math.Max(w, child.width);
                }
                return w;
            }
        }

        internal bool loop
        {
            get { return _loop; }
        }

        /// <summary>Re-renders a looping list's children for the slots now in view.</summary>
        internal void RenderInView()
        {
            float w = ItemWidth();
            int first = FirstSlot();
            int count = _numItems == 0 ? 0 : (int)Math.Floor((scrollPane.posX + viewWidth - 0.001f) / w) - first + 1;
            while (numChildren > count)
            {
                _pool.Add(RemoveChild(GetChildAt(numChildren - 1)));
            }
            while (numChildren < count)
            {
                AddChild(NewItem());
            }
            for (int i = 0; i < count; i++)
            {
                GObject item = GetChildAt(i);
                item.x = (first + i) * w;
                if (itemRenderer != null)
                {
                    itemRenderer(Mod(first + i, _numItems), item);
                }
            }
        }

        private GObject NewItem()
        {
            if (_pool.Count > 0)
            {
                GObject item = _pool[_pool.Count - 1];
                _pool.RemoveAt(_pool.Count - 1);
                return item;
            }
            if (string.IsNullOrEmpty(defaultItem))
            {
                throw new InvalidOperationException("GList '" + name + "' has no defaultItem in its view");
            }
            return UIPackage.CreateObjectFromURL(defaultItem);
        }

        private float ItemWidth()
        {
            if (numChildren == 0 && _pool.Count == 0)
            {
                _pool.Add(NewItem());
            }
            GObject sample = numChildren > 0 ? GetChildAt(0) : _pool[0];
            return sample.width > 0f ? sample.width : 1f;
        }

        private int FirstSlot()
        {
            return (int)Math.Floor(scrollPane.posX / ItemWidth());
        }

        private static int Mod(int a, int n)
        {
            return ((a % n) + n) % n;
        }
    }

    public class ScrollPane : EventDispatcher
    {
        private readonly GList _owner;
        private int _endId;

        internal ScrollPane(GList owner)
        {
            _owner = owner;
        }

        public float posX { get; private set; }

        public float contentWidth
        {
            get { return _owner.contentWidth; }
        }

        public EventListener onScroll
        {
            get { return GetListener("onScroll"); }
        }

        public EventListener onScrollEnd
        {
            get { return GetListener("onScrollEnd"); }
        }

        public void SetPosX(float value, bool ani)
        {
            if (!_owner.loop)
            {
                value = Math.Max(0f, Math.Min(value, contentWidth - _owner.viewWidth));
            }
            posX = value;
            if (_owner.loop)
            {
                _owner.RenderInView();
            }
            BubbleEvent("onScroll");
            if (!ani)
            {
                return;
            }
            int endId = ++_endId;
            float left = Transition.PlayTime;
            UITicker.Add(dt =>
            {
                left -= dt;
                if (endId != _endId || left > 0f)
                {
                    return endId == _endId;
                }
                BubbleEvent("onScrollEnd");
                return false;
            });
        }
    }
}
