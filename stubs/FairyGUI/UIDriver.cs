// Stands in for the player's finger on the FairyGUI stand-in: the console host and the tests drive
// the UI through this class (it has no counterpart in the library).
//   GObject Find(string path)
//       path = child names from GRoot joined by '/', e.g. "HomeUI/Btn_kaishi" (a window is named
//       after its view item). A segment of digits that no child is named is a child index, e.g.
//       "GameSettingUI/shezhi/list/2". Among children of the same name a visible one is taken.
//       null when nothing is there.
//   void Tap(string path)
//       onClick, run on the object and then on each parent up to GRoot. Throws InvalidOperationException, saying why, unless the object is found, visible
//       (itself, its group and every parent) and touchable (itself and every parent).
//   void Type(string path, string text)
//       sets the text of a visible GTextInput (throws as Tap does otherwise).
//   int Swipe(string direction)
//       "up", "down", "left" or "right": onBegin, onMove, onEnd of every SwipeGesture whose host is
//       visible on screen; answers how many gestures got it.
//   string Dump()
//       the visible tree below GRoot, one object a line, indented two spaces a level:
//         name : Type[ title="..."| text="..."][ icon=package/item][ value=v/max][ ctrl=index(page)]
//           [ grayed][ untouchable]
//       title for buttons and labels, text for text fields, icon as "package/item" when the URL is
//       a known item; a list's children start with their index: "[2] name : Type"; an unnamed
//       object shows "-".
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    public static class UIDriver
    {
        public static GObject Find(string path)
        {
            GObject current = GRoot.inst;
            foreach (string segment in path.Split('/'))
            {
                GComponent com = current as GComponent;
                if (com == null)
                {
                    return null;
                }
                GObject next = null;
                foreach (GObject child in com.GetChildren())
                {
                    if (child.name == segment && (next == null || !next.visibleInView))
                    {
                        next = child;
                    }
                }
                int index;
                if (next == null && int.TryParse(segment, out index) && index >= 0 && index < com.numChildren)
                {
                    next = com.GetChildAt(index);
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public static void Tap(string path)
        {
            GObject obj = Reachable(path);
            for (GObject o = obj; o != null; o = o.parent)
            {
                if (!o.touchable)
                {
                    throw new InvalidOperationException("UIDriver: '" + path + "' is not touchable ('" + o.name + "')");
                }
            }
            obj.BubbleEvent("onClick");
        }

        public static void Type(string path, string text)
        {
            GTextInput input = Reachable(path) as GTextInput;
            if (input == null)
            {
                throw new InvalidOperationException("UIDriver: '" + path + "' is not a text input");
            }
            input.text = text;
        }

        public static int Swipe(string direction)
        {
            Vector2 dir;
            switch (direction.ToLowerInvariant())
            {
                case "up": dir = new Vector2(0, -1); break;
                case "down": dir = new Vector2(0, 1); break;
                case "left": dir = new Vector2(-1, 0); break;
                case "right": dir = new Vector2(1, 0); break;
                default: throw new ArgumentException("UIDriver: no swipe direction '" + direction + "'");
            }
            int count = 0;
            foreach (SwipeGesture gesture in SwipeGesture.all.ToArray())
            {
                if (!gesture.host.onStageVisible)
                {
                    continue;
                }
                gesture.velocity = Vector2.zero;
                gesture.BubbleEvent("onBegin");
                gesture.velocity = dir * 1000f;
                gesture.BubbleEvent("onMove");
                gesture.BubbleEvent("onEnd");
                count++;
            }
            return count;
        }

        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (GObject child in GRoot.inst.GetChildren())
            {
                Dump(sb, child, 0, -1);
            }
            return sb.ToString();
        }

        private static void Dump(StringBuilder sb, GObject obj, int depth, int index)
        {
            if (!obj.visibleInView)
            {
                return;
            }
            sb.Append(' ', depth * 2);
            if (index >= 0)
            {
                sb.Append('[').Append(index).Append("] ");
            }
            sb.Append(obj.name == string.Empty ? "-" : obj.name).Append(" : ").Append(obj.GetType().Name);
            if (!string.IsNullOrEmpty(obj.text))
            {
                sb.Append(obj is GButton || obj is GLabel ? " title=\"" : " text=\"").Append(obj.text.Replace("\n", "\\n")).Append('"');
            }
            if (!string.IsNullOrEmpty(obj.icon))
            {
                sb.Append(" icon=").Append(UIPackage.NameOfURL(obj.icon));
            }
            GProgressBar bar = obj as GProgressBar;
            if (bar != null)
            {
                sb.Append(" value=").Append(bar.value.ToString(CultureInfo.InvariantCulture)).Append('/').Append(bar.max.ToString(CultureInfo.InvariantCulture));
            }
            GComponent com = obj as GComponent;
            if (com != null)
            {
                foreach (Controller c in com.controllers)
                {
                    sb.Append(' ').Append(c.name).Append('=').Append(c.selectedIndex);
                    if (c.selectedIndex < c.pages.Count && !string.IsNullOrEmpty(c.pages[c.selectedIndex]))
                    {
                        sb.Append('(').Append(c.pages[c.selectedIndex]).Append(')');
                    }
                }
            }
            if (obj.grayed)
            {
                sb.Append(" grayed");
            }
            if (!obj.touchable)
            {
                sb.Append(" untouchable");
            }
            sb.Append('\n');
            if (com != null)
            {
                GObject[] children = com.GetChildren();
                for (int i = 0; i < children.Length; i++)
                {
                    Dump(sb, children[i], depth + 1, com is GList ? i : -1);
                }
            }
        }

        private static GObject Reachable(string path)
        {
            GObject obj = Find(path);
            if (obj == null)
            {
                throw new InvalidOperationException("UIDriver: nothing at '" + path + "'");
            }
            if (!obj.onStageVisible)
            {
                throw new InvalidOperationException("UIDriver: '" + path + "' is not visible on screen");
            }
            return obj;
        }
    }
}
