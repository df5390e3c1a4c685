// Stand-in for the game engine's assets: Resources (files under EngineHost.ResourcesRoot), TextAsset,
// prefabs (JSON files "<path>.prefab"), ScriptableObjects (JSON files "<path>.asset": an object whose
// keys set fields as a prefab's component keys do) and Instantiate, which copies an object tree into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return data; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Clear()
        {
            foreach (Object o in loaded.Values)
            {
                o.destroyed = true;
                (o as GameObject)?.components.ForEach(c => c.destroyed = true);
            }
            loaded.Clear();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // A prefab for a GameObject or a component of its root, an .asset for a ScriptableObject, a TextAsset
        // for any other file; null when missing.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(EngineHost.ResourcesRoot, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            List<string> files = new List<string>(Directory.GetFiles(dir, name + ".*"));
            files.RemoveAll(f => Path.GetFileNameWithoutExtension(f) != name);
            files.Sort(StringComparer.Ordinal);
            string prefab = files.Find(f => f.EndsWith(".prefab"));
            string text = files.Find(f => !f.EndsWith(".prefab"));
            bool wantObject = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject)
                || typeof(Component).IsAssignableFrom(systemTypeInstance);
            bool wantScriptable = typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance);
            // Any other wanted type, such as Texture2D, Sprite or AudioClip, gives null here,
            // where Unity would return the imported asset. A request for Object with no prefab
            // falls through to the TextAsset branch, so it returns the first non-prefab file even
            // if that file is an .asset.
            string file = wantObject && prefab != null ? prefab : wantScriptable ? files.Find(f => f.EndsWith(".asset"))
                : systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) ? text : null;
            if (file == null)
            {
                return null;
            }
            if (!loaded.TryGetValue(file, out Object asset))
            {
                asset = file == prefab ? Prefab.Load(file) : wantScriptable ? Prefab.LoadAsset(file, systemTypeInstance)
                    : new TextAsset(File.ReadAllBytes(file)) { name = name };
                loaded[file] = asset;
            }
            return asset is GameObject g && typeof(Component).IsAssignableFrom(systemTypeInstance) ? g.GetComponent(systemTypeInstance) : asset;
        }

        // The few assets stay loaded.
        public static void UnloadUnusedAssets()
        {
        }
    }

    internal static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Builds the tree outside the scene, then sets the fields, so that paths find every object.
        internal static GameObject Load(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Build(doc.RootElement, null, fields);
                foreach (KeyValuePair<Component, JsonElement> f in fields)
                {
                    Assign(f.Key, f.Value, root);
                }
                return root;
            }
        }

        internal static Object LoadAsset(string file, Type type)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Object asset = (Object)Activator.CreateInstance(type, true);
                asset.name = Path.GetFileNameWithoutExtension(file);
                Assign(asset, doc.RootElement, null);
                return asset;
            }
        }

        static GameObject Build(JsonElement node, Transform parent, List<KeyValuePair<Component, JsonElement>> fields)
        {
            GameObject g = new GameObject(node.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", true);
            g.transform.SetParent(parent, false);
            if (node.TryGetProperty("active", out JsonElement active))
            {
                g.SetActive(active.GetBoolean());
            }
            if (node.TryGetProperty("tag", out JsonElement tag))
            {
                g.tag = tag.GetString();
            }
            if (node.TryGetProperty("layer", out JsonElement layer))
            {
                g.layer = layer.ValueKind == JsonValueKind.Number ? layer.GetInt32() : LayerMask.NameToLayer(layer.GetString());
            }
            if (node.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement c in components.EnumerateArray())
                {
                    Type type = FindType(c.GetProperty("type").GetString());
                    Component comp = type == typeof(Transform) ? g.transform : g.AddComponent(type);
                    fields.Add(new KeyValuePair<Component, JsonElement>(comp, c));
                }
            }
            if (node.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement c in children.EnumerateArray())
                {
                    Build(c, g.transform, fields);
                }
            }
            return g;
        }

        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out Type type))
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = type ?? a.GetType(name);
                }
                types[name] = type ?? throw new InvalidDataException("Prefab names an unknown type: " + name);
            }
            return type;
        }

        // Every key but "type" sets the public or [SerializeField] field, or the property, of that name.
        static void Assign(object target, JsonElement values, GameObject root)
        {
            foreach (JsonProperty p in values.EnumerateObject())
            {
                if (p.Name == "type")
                {
                    continue;
                }
                FieldInfo field = null;
                for (Type t = target.GetType(); field == null && t != null; t = t.BaseType)
                {
                    field = t.GetField(p.Name, Members);
                }
                PropertyInfo prop = target.GetType().GetProperty(p.Name);
                if (field != null && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                {
                    field.SetValue(target, Convert(p.Value, field.FieldType, root));
                }
                else if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(target, Convert(p.Value, prop.PropertyType, root));
                }
                else
                {
                    throw new InvalidDataException("Prefab sets an unknown member " + target.GetType().Name + "." + p.Name);
                }
            }
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return Resolve(root, v.GetString(), t);
            }
            if (t == typeof(string))
            {
                return v.GetString();
            }
            if (t.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
            }
            if (t == typeof(bool))
            {
                return v.GetBoolean();
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector3))
            {
                return new Vector3(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());
            }
            if (t == typeof(Vector2))
            {
                return new Vector2(v[0].GetSingle(), v[1].GetSingle());
            }
            if (t == typeof(Color))
            {
                return new Color(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle(), v.GetArrayLength() > 3 ? v[3].GetSingle() : 1f);
            }
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(Convert(v[i], t.GetElementType(), root), i);
                }
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement e in v.EnumerateArray())
                {
                    list.Add(Convert(e, t.GetGenericArguments()[0], root));
                }
                return list;
            }
            object o = Activator.CreateInstance(t, true);
            Assign(o, v, root);
            return o;
        }

        // A path from the prefab root ("" = the root) to the GameObject, or to the component of the wanted type there.
        static Object Resolve(GameObject root, string path, Type t)
        {
            Transform found = path == "" ? root.transform : root.transform.Find(path);
            if (found == null)
            {
                throw new InvalidDataException("Prefab " + root.name + " has no object at " + path);
            }
            return typeof(Component).IsAssignableFrom(t) ? found.GetComponent(t) : found.gameObject;
        }

        // For Instantiate: the copy is built outside the scene and its fields copied (references into
        // the copied tree lead to the copies); the caller places it and brings it into the scene.
        internal static Object Clone(Object original)
        {
            GameObject src = original is Component c ? c.go : original as GameObject;
            // Only a GameObject or a component can be copied in this stub: instantiating a
            // ScriptableObject or another asset throws here, while Unity's Instantiate copies it.
            if (src == null || src.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                }
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name, true);
            g.tag = src.tag;
            g.layer = src.layer;
            g.SetActive(src.activeSelf);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (Component c in src.components)
            {
                if (!(c is Transform))
                {
                    Component n = g.AddComponent(c.GetType());
                    if (c is Behaviour b)
                    {
                        ((Behaviour)n).enabled = b.enabled;
                    }
                    map[c] = n;
                }
            }
            foreach (Transform child in src.transform.children)
            {
                CopyTree(child.go, map).transform.SetParent(g.transform, false);
            }
            return g;
        }

        // What the engine would save of a component: every field of an engine type; of a script, the
        // public and [SerializeField] fields of savable types (others keep the new object's value).
        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            Type type = from.GetType();
            bool engine = type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    if ((engine || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly) && !f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        object v = CopyValue(f.GetValue(from), map, depth);
                        if (v != Skip)
                        {
                            f.SetValue(to, v);
                        }
                    }
                }
            }
        }

        static readonly object Skip = new object();

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            Type t = v.GetType();
            if (v is IList list && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                IList n = t.IsArray ? Array.CreateInstance(t.GetElementType(), list.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < list.Count; i++)
                {
                    object e = CopyValue(list[i], map, depth);
                    if (e == Skip)
                    {
                        return Skip;
                    }
                    if (t.IsArray)
                    {
                        n[i] = e;
                    }
                    else
                    {
                        n.Add(e);
                    }
                }
                return n;
            }
            // Nested serializable objects are copied only up to depth 8 here, where Unity's
            // serializer stops at depth 10. A class from the core library, such as Dictionary, or
            // a delegate is skipped, and the field keeps the new object's value.
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !(v is Delegate) && depth < 8)
            {
                object n = Activator.CreateInstance(t, true);
                CopyFields(v, n, map, depth + 1);
                return n;
            }
            return Skip;
        }
    }
}
