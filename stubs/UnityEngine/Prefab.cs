// Stand-in for Unity's Instantiate cloning and for Resources: prefabs are JSON files under
// Application.dataPath/Resources, {"components": {"Type": {"field": value}}, "children": {"name": {...}}};
// a value for a Component or GameObject field is a path from the prefab's root ("" is the root).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Prefab
    {
        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        /// <summary>
        /// Copies source and its children under parent; references inside the copy point at the
        /// copy. Awake runs on it once it is active in the scene.
        /// </summary>
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CopyTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            Runner.Wake(clone);
            return clone;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.SetActiveQuiet(source.activeSelf);
            map[source] = copy;
            RectTransform from = (RectTransform)source.transform;
            RectTransform to = (RectTransform)copy.transform;
            // Only position, scale and size are copied; Unity copies rotation, anchors and pivot
            // too.
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType());
                    made.gameObject = copy;
                    copy.components.Add(made);
                    map[c] = made;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParentQuiet(to);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public fields and public read-write properties are copied, and shallowly, so
            // the copy shares lists and other reference values with source. Unity instead copies
            // serialized fields, private [SerializeField] ones included, copies no properties, and
            // gives serialized lists their own instances.
            for (Type t = from.GetType(); !engineBases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    {
                        p.SetValue(to, Remap(p.GetValue(from), map));
                    }
                }
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is UnityEventBase)
            {
                // Every UnityEvent on the copy starts empty; Unity carries over the listeners set
                // in the Inspector.
                return Activator.CreateInstance(value.GetType());
            }
            if (value is Object o && map.TryGetValue(o, out Object mapped))
            {
                return mapped;
            }
            return value;
        }

        /// <summary>
        /// Builds a prefab asset from its JSON file: in no scene, nothing runs on it.
        /// </summary>
        internal static GameObject Load(string file, string name)
        {
            JObject json = JObject.Parse(File.ReadAllText(file));
            List<Action<GameObject>> links = new List<Action<GameObject>>();
            GameObject root = Build(name, json, links);
            foreach (Action<GameObject> link in links)
            {
                link(root);
            }
            return root;
        }

        static GameObject Build(string name, JObject json, List<Action<GameObject>> links)
        {
            GameObject go = new GameObject(name, true);
            if (json["components"] is JObject components)
            {
                foreach (JProperty entry in components.Properties())
                {
                    Type type = FindType(entry.Name);
                    Component c = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
                    foreach (JProperty field in ((JObject)entry.Value).Properties())
                    {
                        Set(c, field.Name, field.Value, links);
                    }
                }
            }
            if (json["children"] is JObject children)
            {
                foreach (JProperty child in children.Properties())
                {
                    Build(child.Name, (JObject)child.Value, links).transform.SetParentQuiet(go.transform);
                }
            }
            return go;
        }

        static void Set(Component c, string member, JToken value, List<Action<GameObject>> links)
        {
            MemberInfo info = c.GetType().GetMember(member, BindingFlags.Instance | BindingFlags.Public).First();
            Type type = info is FieldInfo f ? f.FieldType : ((PropertyInfo)info).PropertyType;
            Action<object> assign = v =>
            {
                if (info is FieldInfo fi)
                {
                    fi.SetValue(c, v);
                }
                else
                {
                    ((PropertyInfo)info).SetValue(c, v);
                }
            };
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                string path = (string)value;
                links.Add(root =>
                {
                    Transform target = path == "" ? root.transform : root.transform.Find(path);
                    assign(type == typeof(GameObject) ? target.gameObject : target.GetComponent(type));
                });
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                assign(Resources.Load((string)value, type));
            }
            else
            {
                assign(value.ToObject(type));
            }
        }

        static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetExportedTypes().Where(t => t.Name == name))
                {
                    if (typeof(Component).IsAssignableFrom(type))
                    {
                        return type;
                    }
                }
            }
            throw new ArgumentException("No component type " + name);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            // The file extension follows only the asked type, so an AudioClip saved as anything
            // but .wav, or a picture saved as anything but .png, gives null; Unity finds an asset
            // by its path whatever its file type.
            string ext = type == typeof(GameObject) ? ".json" : type == typeof(AudioClip) ? ".wav" : ".png";
            string file = Path.Combine(Application.dataPath, "Resources", path + ext);
            return File.Exists(file) ? LoadFile(file, type) : null;
        }

        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", path);
            List<Object> all = new List<Object>();
            // A folder that does not exist makes Directory.GetFiles throw here; Unity returns an
            // empty array.
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string ext = Path.GetExtension(file);
                Type type = ext == ".json" ? typeof(GameObject) : ext == ".wav" ? typeof(AudioClip) : ext == ".png" ? typeof(Texture2D) : null;
                if (type != null)
                {
                    all.Add(LoadFile(file, type));
                }
            }
            return all.ToArray();
        }

        static Object LoadFile(string file, Type type)
        {
            string key = file + "|" + type.Name;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (type == typeof(GameObject))
                {
                    asset = Prefab.Load(file, name);
                }
                else if (type == typeof(AudioClip))
                {
                    asset = new AudioClip { name = name };
                }
                else
                {
                    Texture2D texture = new Texture2D(2, 2) { name = name };
                    texture.LoadImage(File.ReadAllBytes(file));
                    asset = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero) : texture;
                    asset.name = name;
                }
                loaded[key] = asset;
            }
            return asset;
        }
    }
}
