// Stands in for FairyGUI's UIPackage (the reader of a package's view file), UIObjectFactory (the
// item URL -> class bindings) and FairyGUI.Utils.XML (a component's view handed to
// ConstructFromXML).
//
// View file format: Resources text "UI/<package>" (src/Resources/UI/<package>.xml), one per package.
//   <package name="game" id="8y1sjbkp">       name: CreateObject's first argument; id: URL prefix
//     <component id="9d9qh" name="CoverUI" extention="Button">
//                                               URL "ui://" + package id + item id; extention:
//                                               Component (the default), Button, Label, ProgressBar
//       <controller name="c1" pages="3"/>        pages: a count, or page names "up,down,over"
//       <transition name="XIN"/>                 a timeline (Transition); its items below
//       <image name="cover_image"/>              the children, in index order: image, graph, text,
//       <component name="Btn" src="ui://..."/>  richtext, inputtext, loader, group, list, component
//     </component>                               (src = URL of a component of any added package)
//     <image id="k3" name="Img_x"/>            any other item kind: only gives GetItemURL its URL
//   </package>
// Optional attributes, on a child or on a component item (a child's override its item's):
//   x, y, width, height (numbers; list scrolling uses the list's and its items' widths),
//   visible="false"/"true", text or title (text kinds; a button's or label's title), icon (loader,
//   button, label), value and max (progress bar), group="<name of a group among the siblings>"
//   (the child is hidden while that group is), alpha, scale="sx,sy", and on a list:
//   defaultItem="ui://..." and layout="row" (children laid out left to right; the default is top
//   to bottom). A list's <item/> elements are items made from its defaultItem when the view is
//   built (attributes as above).
// A transition's items: <set target="<child name>" .../> with the attributes above, set on that
// child of the component when a Play of the transition ends (before its callback), in order:
//   <transition name="IN"><set target="Btn_qianghua" visible="true"/></transition>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI.Utils
{
    public class XML
    {
        internal readonly XElement element;

        internal XML(XElement element)
        {
            this.element = element;
        }
    }
}

namespace FairyGUI
{
    public class UIPackage
    {
        private static readonly Dictionary<string, UIPackage> _byPath = new Dictionary<string, UIPackage>();
        private readonly Dictionary<string, XElement> _itemsById = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> _itemsByName = new Dictionary<string, XElement>();
        private static int _depth;

        static UIPackage()
        {
            EngineHost.Resetting += () => _byPath.Clear();
        }

        private string name;
        private string id;

        public static UIPackage AddPackage(string assetPath)
        {
            UIPackage pkg;
            if (_byPath.TryGetValue(assetPath, out pkg))
            {
                return pkg;
            }
            TextAsset asset = Resources.Load<TextAsset>(assetPath);
            if (asset == null)
            {
                throw new InvalidOperationException("UIPackage: no view file '" + assetPath + "' in Resources");
            }
            XElement root = XDocument.Parse(asset.text).Root;
            pkg = new UIPackage { name = (string)root.Attribute("name"), id = (string)root.Attribute("id") };
            foreach (XElement item in root.Elements())
            {
                pkg._itemsById[(string)item.Attribute("id")] = item;
                pkg._itemsByName[(string)item.Attribute("name")] = item;
            }
            _byPath[assetPath] = pkg;
            return pkg;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            XElement item;
            if (pkg == null || !pkg._itemsByName.TryGetValue(resName, out item))
            {
                throw new InvalidOperationException("UIPackage: no item '" + resName + "' in an added package '" + pkgName + "'");
            }
            return pkg.Create(item);
        }

        /// <summary>The item's URL, or null when no added package has it.</summary>
        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            XElement item;
            if (pkg == null || !pkg._itemsByName.TryGetValue(resName, out item))
            {
                return null;
            }
            return "ui://" + pkg.id + (string)item.Attribute("id");
        }

        /// <summary>"package/item" for a known item URL, else the URL itself.</summary>
        internal static string NameOfURL(string url)
        {
            UIPackage pkg;
            XElement item = FindURL(url, out pkg);
            return item == null ? url : pkg.name + "/" + (string)item.Attribute("name");
        }

        internal static GObject CreateObjectFromURL(string url)
        {
            UIPackage pkg;
            XElement item = FindURL(url, out pkg);
            if (item == null)
            {
                throw new InvalidOperationException("UIPackage: no item '" + url + "' in an added package");
            }
            return pkg.Create(item);
        }

        private static XElement FindURL(string url, out UIPackage found)
        {
            foreach (UIPackage pkg in _byPath.Values)
            {
                XElement item;
                if (url != null && url.StartsWith("ui://" + pkg.id) && pkg._itemsById.TryGetValue(url.Substring(5 + pkg.id.Length), out item))
                {
                    found = pkg;
                    return item;
                }
            }
            found = null;
            return null;
        }

        private static UIPackage GetByName(string pkgName)
        {
            foreach (UIPackage pkg in _byPath.Values)
            {
                if (pkg.name == pkgName)
                {
                    return pkg;
                }
            }
            return null;
        }

        private GObject Create(XElement item)
        {
            string url = "ui://" + id + (string)item.Attribute("id");
            if (item.Name.LocalName != "component")
            {
                throw new InvalidOperationException("UIPackage: '" + url + "' is not a component");
            }
            if (_depth > 40)
            {
                throw new InvalidOperationException("UIPackage: components nest over 40 deep at '" + url + "' (does a view contain itself?)");
            }
            _depth++;
            try
            {
                return Build(url, item);
            }
            finally
            {
                _depth--;
            }
        }

        private GObject Build(string url, XElement item)
        {
            GComponent com = UIObjectFactory.NewComponent(url, (string)item.Attribute("extention"));
            com.name = (string)item.Attribute("name");
            var groups = new List<KeyValuePair<GObject, string>>();
            foreach (XElement el in item.Elements())
            {
                string kind = el.Name.LocalName;
                string elName = (string)el.Attribute("name") ?? string.Empty;
                if (kind == "controller")
                {
                    com.controllers.Add(new Controller(elName, Pages((string)el.Attribute("pages"))));
                    continue;
                }
                if (kind == "transition")
                {
                    com.transitions.Add(new Transition(elName, com, new List<XElement>(el.Elements("set"))));
                    continue;
                }
                GObject child = NewChild(kind, el);
                child.name = elName;
                Apply(child, el);
                com.AddChild(child);
                if (el.Attribute("group") != null)
                {
                    groups.Add(new KeyValuePair<GObject, string>(child, (string)el.Attribute("group")));
                }
            }
            foreach (KeyValuePair<GObject, string> member in groups)
            {
                member.Key.group = com.GetChild(member.Value) as GGroup;
            }
            Apply(com, item);
            com.ConstructFromXML(new XML(item));
            return com;
        }

        private static GObject NewChild(string kind, XElement el)
        {
            switch (kind)
            {
                case "image": return new GImage();
                case "graph": return new GGraph();
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "inputtext": return new GTextInput();
                case "loader": return new GLoader();
                case "group": return new GGroup();
                case "list":
                    var list = new GList { defaultItem = (string)el.Attribute("defaultItem"), rowLayout = (string)el.Attribute("layout") == "row" };
                    foreach (XElement itemEl in el.Elements("item"))
                    {
                        GObject listItem = CreateObjectFromURL(list.defaultItem);
                        Apply(listItem, itemEl);
                        list.AddChild(listItem);
                    }
                    return list;
                case "component":
                    return CreateObjectFromURL((string)el.Attribute("src"));
            }
            throw new InvalidOperationException("UIPackage: unknown child kind <" + kind + ">");
        }

        private static List<string> Pages(string pages)
        {
            int count;
            if (int.TryParse(pages, out count))
            {
                return new List<string>(new string[count]);
            }
            return new List<string>((pages ?? string.Empty).Split(','));
        }

        internal static void Apply(GObject obj, XElement el)
        {
            foreach (XAttribute attr in el.Attributes())
            {
                string v = attr.Value;
                switch (attr.Name.LocalName)
                {
                    case "x": obj.x = Number(v); break;
                    case "y": obj.y = Number(v); break;
                    case "width": obj.width = Number(v); break;
                    case "height": obj.height = Number(v); break;
                    case "visible": obj.visible = v != "false"; break;
                    case "alpha": obj.alpha = Number(v); break;
                    case "scale": obj.SetScale(Number(v.Split(',')[0]), Number(v.Split(',')[1])); break;
                    case "text":
                    case "title": obj.text = v; break;
                    case "icon": obj.icon = v; break;
                    case "value": ((GProgressBar)obj).value = Number(v); break;
                    case "max": ((GProgressBar)obj).max = Number(v); break;
                }
            }
        }

        private static float Number(string v)
        {
            return float.Parse(v, CultureInfo.InvariantCulture);
        }
    }

    public static class UIObjectFactory
    {
        private static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        static UIObjectFactory()
        {
            EngineHost.Resetting += () => _extensions.Clear();
        }

        public static void SetPackageItemExtension(string url, Type type)
        {
            _extensions[url] = type;
        }

        internal static GComponent NewComponent(string url, string extention)
        {
            Type type;
            if (_extensions.TryGetValue(url, out type))
            {
                return (GComponent)Activator.CreateInstance(type);
            }
            switch (extention ?? "Component")
            {
                case "Component": return new GComponent();
                case "Button": return new GButton();
                case "Label": return new GLabel();
                case "ProgressBar": return new GProgressBar();
            }
            throw new InvalidOperationException("UIPackage: '" + url + "' has an unknown extention '" + extention + "'");
        }
    }
}
