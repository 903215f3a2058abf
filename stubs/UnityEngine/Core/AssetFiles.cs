// Stand-in for Unity's engine: how an asset file becomes an engine object (used by Resources and AssetBundle):
// its look-up on disk, and the reading of a ScriptableObject from JSON of its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal static class AssetFiles
    {
        static readonly EnumerationOptions s_IgnoreCase = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive };
        static readonly string[] s_Images = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".gif", ".bmp" };
        static readonly string[] s_Sounds = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };

        // The folder <root>/<path>, its names matched without regard to case; null if there is none.
        internal static string Directory(string root, string path)
        {
            string dir = root;
            if (!System.IO.Directory.Exists(dir)) return null;
            foreach (var part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var next = System.IO.Directory.GetDirectories(dir, part, s_IgnoreCase);
                if (next.Length == 0) return null;
                dir = next[0];
            }
            return dir;
        }

        // The files <root>/<path>.<any extension>.
        internal static string[] Find(string root, string path)
        {
            int slash = path.LastIndexOf('/');
            string dir = Directory(root, slash < 0 ? "" : path.Substring(0, slash));
            if (dir == null) return new string[0];
            string name = path.Substring(slash + 1);
            var list = new List<string>();
            foreach (var f in System.IO.Directory.GetFiles(dir, name + ".*", s_IgnoreCase))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                    list.Add(f);
            return list.ToArray();
        }

        // A file gives one object a kind: a second load of it returns the first, as long as that one is alive.
        internal static Object Cached(Dictionary<string, List<Object>> cache, string key, Type type, Func<Object> make)
        {
            List<Object> loaded;
            if (!cache.TryGetValue(key, out loaded)) cache[key] = loaded = new List<Object>();
            loaded.RemoveAll(o => !o);
            foreach (var o in loaded) if (type.IsInstanceOfType(o)) return o;
            var a = make();
            if (a != null) loaded.Add(a);
            return a;
        }

        internal static Object Make(string name, string ext, Func<byte[]> bytes, Type type)
        {
            ext = (ext ?? "").ToLowerInvariant();
            Object a = null;
            if (type == typeof(TextAsset) || (type == typeof(Object) && ext != ".asset" && Array.IndexOf(s_Images, ext) < 0 && Array.IndexOf(s_Sounds, ext) < 0))
                a = new TextAsset(bytes());
            else if (ext == ".asset" && (typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(Object)))
                a = ReadScriptableObject(bytes(), type);
            else if (Array.IndexOf(s_Images, ext) >= 0 && (type.IsAssignableFrom(typeof(Texture2D)) || type == typeof(Sprite)))
            {
                var tex = new Texture2D(1, 1);
                tex.LoadImage(bytes());
                tex.name = name;
                if (type == typeof(Sprite)) a = new Sprite { texture = tex, rect = new Rect(0f, 0f, tex.width, tex.height) };
                else a = tex;
            }
            else if (Array.IndexOf(s_Sounds, ext) >= 0 && type.IsAssignableFrom(typeof(AudioClip))) a = new AudioClip();
            else if ((ext == ".ttf" || ext == ".otf") && type.IsAssignableFrom(typeof(Font))) a = new Font();
            else if (ext == ".shader" && type.IsAssignableFrom(typeof(Shader))) a = new Shader();
            if (a != null) a.name = name;
            return a;
        }

        // {"m_Script": "ClassName", "field": value, ...}: the class named, else the one asked for.
        static Object ReadScriptableObject(byte[] data, Type asked)
        {
            using (var doc = JsonDocument.Parse(data))
            {
                var root = doc.RootElement;
                Type t = asked;
                JsonElement script;
                if (root.TryGetProperty("m_Script", out script)) t = FindType(script.GetString()) ?? asked;
                if (t.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(t) || !asked.IsAssignableFrom(t)) return null;
                var so = (ScriptableObject)Activator.CreateInstance(t, true);
                Populate(so, root);
                ScriptableObject.OnCreated(so);
                return so;
            }
        }

        static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name, false);
                if (t != null) return t;
            }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types) if (t != null && t.Name == name) return t;
            }
            return null;
        }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Sets the object's public and [SerializeField] fields named in the JSON object.
        internal static void Populate(object target, JsonElement obj)
        {
            foreach (var p in obj.EnumerateObject())
            {
                var f = target.GetType().GetField(p.Name, Fields);
                for (Type b = target.GetType().BaseType; f == null && b != null; b = b.BaseType) f = b.GetField(p.Name, Fields);
                if (f == null || f.IsStatic || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                f.SetValue(target, Value(p.Value, f.FieldType));
            }
        }

        static object Value(JsonElement v, Type t)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetInt32() != 0);
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive || t == typeof(decimal))
                return Convert.ChangeType(v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t)) return v.ValueKind == JsonValueKind.String ? Resources.Load(v.GetString(), t) : null;
            if (t.IsArray)
            {
                var items = new List<object>();
                foreach (var e in v.EnumerateArray()) items.Add(Value(e, t.GetElementType()));
                var arr = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in v.EnumerateArray()) list.Add(Value(e, t.GetGenericArguments()[0]));
                return list;
            }
            object o = Activator.CreateInstance(t, true);
            if (v.ValueKind == JsonValueKind.Object) Populate(o, v);
            return o;
        }
    }
}
