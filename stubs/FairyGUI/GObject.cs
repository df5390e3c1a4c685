// Stands in for FairyGUI's GObject (the base of every UI object) and DisplayObject (the engine
// object behind it). Position, size, scale, alpha, visibility, touchability, grayed and sorting
// order are kept as state; nothing is drawn. The GameObject of a DisplayObject is made when first
// asked for and destroyed when the GObject is disposed.
using UnityEngine;

namespace FairyGUI
{
    public class DisplayObject
    {
        private readonly GObject _owner;
        private GameObject _gameObject;

        internal DisplayObject(GObject owner)
        {
            _owner = owner;
        }

        public GameObject gameObject
        {
            get
            {
                if (_gameObject == null)
                {
                    _gameObject = new GameObject(_owner.name);
                }
                return _gameObject;
            }
        }

        internal void Destroy()
        {
            if (_gameObject != null)
            {
                Object.Destroy(_gameObject);
            }
            _gameObject = null;
        }
    }

    public class GObject : EventDispatcher
    {
        public string name = string.Empty;
        public object data;
        public bool touchable = true;
        public bool grayed;
        public int sortingOrder;
        public float alpha = 1f;
        public float width;
        public float height;
        public float x;
        public float y;
        public Vector2 scale = Vector2.one;
        public bool visible = true;
        private float _z;
        private bool _disposed;
        /// <summary>The group this object belongs to in its view (hiding the group hides it).</summary>
        internal GGroup group;

        public GObject()
        {
            displayObject = new DisplayObject(this);
        }

        public GComponent parent { get; internal set; }

        public DisplayObject displayObject { get; private set; }

        public Vector2 xy
        {
            get { return new Vector2(x, y); }
            set { SetXY(value.x, value.y); }
        }

        public Vector3 position
        {
            get { return new Vector3(x, y, _z); }
        }

        /// <summary>Text of the object; objects without text answer null.</summary>
        public virtual string text
        {
            get { return null; }
            set { }
        }

        /// <summary>Icon URL of the object; objects without an icon answer null.</summary>
        public virtual string icon
        {
            get { return null; }
            set { }
        }

        public GComponent asCom
        {
            get { return this as GComponent; }
        }

        public GButton asButton
        {
            get { return this as GButton; }
        }

        public EventListener onClick
        {
            get { return GetListener("onClick"); }
        }

        internal override EventDispatcher bubbleParent
        {
            get { return parent; }
        }

        /// <summary>Visible itself, through its group, and through every parent up to GRoot.</summary>
        internal bool onStageVisible
        {
            get
            {
                for (GObject obj = this; obj != null; obj = obj.parent)
                {
                    if (obj is GRoot)
                    {
                        return true;
                    }
                    if (!obj.visibleInView)
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        internal bool visibleInView
        {
            get { return visible && (group == null || group.visibleInView); }
        }

        public void SetXY(float xv, float yv)
        {
            x = xv;
            y = yv;
        }

        public void SetPosition(float xv, float yv, float zv)
        {
            x = xv;
            y = yv;
            _z = zv;
        }

        public void SetSize(float wv, float hv)
        {
            width = wv;
            height = hv;
        }

        public void SetScale(float sx, float sy)
        {
            scale = new Vector2(sx, sy);
        }

        public void MakeFullScreen()
        {
            SetSize(GRoot.inst.width, GRoot.inst.height);
        }

        /// <summary>Root (screen) position of a local point; scale and rotation are not applied.</summary>
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject obj = this; obj != null; obj = obj.parent)
            {
                pt += obj.xy;
            }
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            return pt - LocalToGlobal(Vector2.zero);
        }

        public virtual void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
            displayObject.Destroy();
        }
    }
}
