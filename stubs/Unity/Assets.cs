// Stand-in for Unity's asset pipeline (Unity can't run here): reads the plain scene/prefab format, Resources files and clones objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Assets
    {
        private class Node
        {
            public string Name;
            public bool Active = true;
            public readonly List<Node> Kids = new List<Node>();
            public readonly List<(string Type, List<string[]> Sets)> Comps = new List<(string, List<string[]>)>();
        }

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, List<Node>> files = new Dictionary<string, List<Node>>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");

        internal static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object o))
            {
                return o;
            }
            string b = Path.Combine(Root, "Resources", path);
            // Only prefab, JSON, text and WAV files are found, while Unity's Resources.Load also
            // loads textures, materials and other asset types; a WAV yields an empty AudioClip
            // whose samples are never read.
            string f = new[] { ".prefab", ".json", ".txt", ".wav" }.Select(e => b + e).FirstOrDefault(File.Exists);
            if (f == null)
            {
                return null;
            }
            o = f.EndsWith(".prefab") ? Build(f)[0] : f.EndsWith(".wav") ? new AudioClip() : new TextAsset(File.ReadAllText(f));
            o.name = Path.GetFileName(path);
            return loaded[path] = o;
        }

        private static List<Node> Parse(string file)
        {
            if (files.TryGetValue(file, out List<Node> result))
            {
                return result;
            }
            result = new List<Node>();
            List<Node> stack = new List<Node>();
            foreach (string line in File.ReadAllLines(file))
            {
                string t = line.Trim();
                if (t == "" || t[0] == '#')
                {
                    continue;
                }
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                if (depth > stack.Count)
                {
                    throw new FormatException(file + ": bad indentation at '" + line + "'");
                }
                string[] parts = t.Split('|');
                Node n = new Node { Name = parts[0].Trim() };
                if (n.Name.StartsWith("-"))
                {
                    n.Active = false;
                    n.Name = n.Name.Substring(1);
                }
                foreach (string p in parts.Skip(1))
                {
                    string[] w = p.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    n.Comps.Add((w[0], w.Skip(1).Select(s => s.Split('=', 2)).ToList()));
                }
                (depth == 0 ? result : stack[depth - 1].Kids).Add(n);
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(n);
            }
            return files[file] = result;
        }

        internal static List<GameObject> Build(string file)
        {
            try
            {
                List<(Node, GameObject, List<Component>)> made = new List<(Node, GameObject, List<Component>)>();
                List<GameObject> roots = Parse(file).Select(n => Make(n, null, made)).ToList();
                foreach ((Node n, GameObject g, List<Component> cs) in made)
                {
                    Transform r = g.transform;
                    while (r.parentT is object)
                    {
                        r = r.parentT;
                    }
                    for (int i = 0; i < cs.Count; i++)
                    {
                        foreach (string[] kv in n.Comps[i].Sets)
                        {
                            try
                            {
                                Set(cs[i], kv[0], kv.Length > 1 ? kv[1] : "", g, r.go, roots);
                            }
                            catch (Exception e)
                            {
                                throw new FormatException(n.Name + " | " + n.Comps[i].Type + " " + kv[0] + ": " + e.Message, e);
                            }
                        }
                    }
                }
                return roots;
            }
            catch (Exception e) when (!e.Message.StartsWith(file))
            {
                throw new FormatException(file + ": " + e.Message, e);
            }
        }

        private static GameObject Make(Node n, Transform parent, List<(Node, GameObject, List<Component>)> made)
        {
            GameObject g = new GameObject(n.Name, false) { active = n.Active };
            if (parent is object)
            {
                g.transform.parentT = parent;
                parent.kids.Add(g.transform);
            }
            List<Component> cs = n.Comps.Select(c => FindType(c.Type)).Select(t => typeof(Transform).IsAssignableFrom(t) ? g.transform : g.AddComponent(t)).ToList();
            made.Add((n, g, cs));
            foreach (Node k in n.Kids)
            {
                Make(k, g.transform, made);
            }
            return g;
        }

        private static void Set(Component c, string key, string value, GameObject owner, GameObject root, List<GameObject> roots)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(key, Members);
                PropertyInfo p = f == null ? t.GetProperty(key, Members) : null;
                Type type = f?.FieldType ?? p?.PropertyType;
                if (type == null)
                {
                    continue;
                }
                object v;
                if (typeof(UnityEventBase).IsAssignableFrom(type))
                {
                    Match m = Regex.Match(value, @"^(\w+)\.(\w+)(?:\((.*)\))?$");
                    if (!m.Success)
                    {
                        throw new FormatException("bad call " + value);
                    }
                    v = f != null ? f.GetValue(c) : p.GetValue(c);
                    ((UnityEventBase)v).calls.Add(new PersistentCall { type = m.Groups[1].Value, method = m.Groups[2].Value, arg = m.Groups[3].Success ? m.Groups[3].Value : null, owner = owner, root = root });
                    return;
                }
                v = Convert(value, type, roots, root);
                if (f != null)
                {
                    f.SetValue(c, v);
                }
                else
                {
                    p.SetValue(c, v);
                }
                return;
            }
            throw new FormatException(c.GetType().Name + " has no member " + key);
        }

        internal static object Convert(string v, Type t, List<GameObject> roots, GameObject root = null)
        {
            if (t == typeof(string))
            {
                return v;
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, v);
            }
            Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (e != null)
            {
                object[] items = v.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => Convert(s, e, roots, root)).ToArray();
                Array a = Array.CreateInstance(e, items.Length);
                Array.Copy(items, a, items.Length);
                return t.IsArray ? a : Activator.CreateInstance(t, a);
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject g = v == "." ? root : root?.transform.Find(v)?.go;
                foreach (GameObject r in roots ?? new List<GameObject>())
                {
                    g = g ?? (v == r.name ? r : v.StartsWith(r.name + "/") ? r.transform.Find(v.Substring(r.name.Length + 1))?.go : null);
                }
                object found = t == typeof(GameObject) ? g : g?.GetComponent(t);
                return found ?? throw new FormatException("no " + t.Name + " at " + v);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return Load(v) ?? throw new FormatException("no resource " + v);
            }
            return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t))
            {
                return t;
            }
            try
            {
                Assembly.Load("Seek");
            }
            catch (Exception)
            {
            }
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    return e.Types.Where(x => x != null).ToArray();
                }
            }).Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x)).OrderBy(x => x.Namespace == null ? 0 : x.Namespace.StartsWith("UnityEngine") ? 1 : 2).FirstOrDefault();
            return types[name] = t ?? throw new FormatException("unknown component type " + name);
        }

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src is null)
            {
                return original.CopyAsset();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(src, parent, map);
            copy.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map.Where(kv => kv.Key is Component).ToList())
            {
                CopyFields(kv.Key, kv.Value, map);
            }
            PlayerLoop.MakeLive(copy);
            return map[original];
        }

        private static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(s.name, false) { active = s.active };
            if (parent is object)
            {
                g.transform.parentT = parent;
                parent.kids.Add(g.transform);
            }
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (Component c in s.comps.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
            }
            foreach (Transform k in s.transform.kids)
            {
                Copy(k.go, g.transform, map);
            }
            return g;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    // Internal fields are skipped even when marked SerializeField, although Unity
                    // serializes such fields and copies them on Instantiate.
                    if (f.IsAssembly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                    {
                        continue;
                    }
                    object v = f.GetValue(from);
                    Type e = v == null ? null : f.FieldType.IsArray ? f.FieldType.GetElementType() : v is IList && f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : null;
                    if (v is UnityEventBase ev)
                    {
                        f.SetValue(to, ev.CopyFor(map));
                    }
                    else if (e != null && (e.IsValueType || e == typeof(string) || typeof(Object).IsAssignableFrom(e)))
                    {
                        IList src = (IList)v, dst = f.FieldType.IsArray ? Array.CreateInstance(e, src.Count) : (IList)Activator.CreateInstance(f.FieldType);
                        for (int i = 0; i < src.Count; i++)
                        {
                            object x = src[i] is Object o && map.TryGetValue(o, out Object m) ? m : src[i];
                            if (dst.IsFixedSize)
                            {
                                dst[i] = x;
                            }
                            else
                            {
                                dst.Add(x);
                            }
                        }
                        f.SetValue(to, dst);
                    }
                    else if (v is Object o)
                    {
                        f.SetValue(to, map.TryGetValue(o, out Object m) ? m : o);
                    }
                    else if (v == null || v is string || f.FieldType.IsValueType)
                    {
                        f.SetValue(to, v);
                    }
                }
            }
        }
    }
}
