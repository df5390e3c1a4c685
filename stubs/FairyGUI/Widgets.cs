// Stands in for FairyGUI's simple widgets: GButton and GLabel (title and icon, passed on to their
// "title"/"icon" children), GProgressBar, GTextField, GRichTextField, GTextInput (text typed by the
// host through UIDriver.Type), GImage, GLoader, GGraph (holds a GoWrapper), GGroup, and GoWrapper,
// NTexture and FontManager, which keep state only.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GButton : GComponent
    {
        private string _title;
        private string _icon;

        public string title
        {
            get { return GetPart("title", _title, false); }
            set { _title = SetPart("title", value, false); }
        }

        public override string text
        {
            get { return title; }
            set { title = value; }
        }

        public override string icon
        {
            get { return GetPart("icon", _icon, true); }
            set { _icon = SetPart("icon", value, true); }
        }
    }

    public class GLabel : GComponent
    {
        private string _title;
        private string _icon;

        public string title
        {
            get { return GetPart("title", _title, false); }
            set { _title = SetPart("title", value, false); }
        }

        public override string text
        {
            get { return title; }
            set { title = value; }
        }

        public override string icon
        {
            get { return GetPart("icon", _icon, true); }
            set { _icon = SetPart("icon", value, true); }
        }
    }

    public class GProgressBar : GComponent
    {
        /// <summary>
        /// These are plain fields in this stub, so setting max or value redraws nothing. In
        /// FairyGUI both are properties whose setters update the bar's display.
        /// </summary>
        public double max = 100;
        public double value;
    }

    public class GTextField : GObject
    {
        private string _text = string.Empty;
        public Color color;
        public int stroke;

        public override string text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }
    }

    public class GRichTextField : GTextField
    {
    }

    public class GTextInput : GTextField
    {
    }

    public class GImage : GObject
    {
        public float fillAmount = 1f;
    }

    public class GLoader : GObject
    {
        public NTexture texture;
        private string _url;

        public override string icon
        {
            get { return _url; }
            // Only the string is stored here. FairyGUI's GLoader loads the content its url names
            // when that is set, while in this stub texture stays as it was.
            set { _url = value; }
        }
    }

    public class GGraph : GObject
    {
        internal GoWrapper nativeObject;

        /// <summary>The wrapped object goes under the graph's own object, so it goes with the graph.</summary>
        public void SetNativeObject(GoWrapper obj)
        {
            nativeObject = obj;
            obj.wrapTarget.transform.SetParent(displayObject.gameObject.transform, false);
        }
    }

    public class GGroup : GObject
    {
    }

    public class GoWrapper
    {
        public GameObject wrapTarget;
        public bool supportStencil;

        public GoWrapper(GameObject go)
        {
            wrapTarget = go;
        }
    }

    public class NTexture
    {
        public Texture nativeTexture;

        public NTexture(Texture texture)
        {
            nativeTexture = texture;
        }
    }

    public class BaseFont
    {
        public string name;
    }

    public static class FontManager
    {
        private static readonly Dictionary<string, BaseFont> _fonts = new Dictionary<string, BaseFont>();

        public static void RegisterFont(BaseFont font, string alias)
        {
            _fonts[alias] = font;
        }

        public static BaseFont GetFont(string fontName)
        {
            BaseFont font;
            if (!_fonts.TryGetValue(fontName, out font))
            {
                font = new BaseFont { name = fontName };
                _fonts[fontName] = font;
            }
            return font;
        }
    }
}
