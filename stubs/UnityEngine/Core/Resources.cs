// Stand-in for Unity's engine: UnityEngine.Resources, ResourceRequest, TextAsset and AssetBundle. Assets are read
// from plain files: Resources.Load("A/b") reads <Application.dataPath>/Resources/A/b.<ext> (names matched without
// regard to case), an AssetBundle is a zip archive of such files. What a file becomes depends on the type asked
// for and its extension: any file gives a TextAsset; .asset is a ScriptableObject written as JSON of its fields
// ("m_Script" names its class when the caller does not); images give a Texture2D/Sprite of their size, sound files
// an AudioClip, .ttf/.otf a Font (blank placeholders: nothing is drawn or played). GameObject prefabs are not
// files: the host registers them (EngineLoop.AddAsset).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                bool bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF;
                return bom ? Encoding.UTF8.GetString(m_Bytes, 3, m_Bytes.Length - 3) : Encoding.UTF8.GetString(m_Bytes);
            }
        }
        public override string ToString() { return text; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> s_Cache = new Dictionary<string, List<Object>>();
        internal static readonly Dictionary<string, Object> s_HostAssets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            path = path.Replace('\\', '/').Trim('/');
            Object hosted;
            if (s_HostAssets.TryGetValue(path, out hosted) && systemTypeInstance.IsInstanceOfType(hosted)) return hosted;
            foreach (var file in AssetFiles.Find(Root, path))
            {
                var a = Cached(file, systemTypeInstance);
                if (a != null) return a;
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = path.Replace('\\', '/').Trim('/');
            var list = new List<Object>();
            foreach (var p in s_HostAssets)
                if ((p.Key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase) || path.Length == 0) && systemTypeInstance.IsInstanceOfType(p.Value)) list.Add(p.Value);
            var files = new List<string>(AssetFiles.Find(Root, path));
            string dir = AssetFiles.Directory(Root, path);
            if (dir != null) files.AddRange(System.IO.Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            foreach (var f in files)
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                var a = Cached(f, systemTypeInstance);
                if (a != null) list.Add(a);
            }
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { m_Asset = Load(path, type) };
            r.Complete();
            return r;
        }

        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)GetBuiltinResource(typeof(T), path); }
        public static Object GetBuiltinResource(Type type, string path)
        {
            return AssetFiles.Make(Path.GetFileNameWithoutExtension(path), Path.GetExtension(path), () => new byte[0], type);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var l in s_Cache.Values) l.RemoveAll(o => ReferenceEquals(o, assetToUnload));
        }
        // Assets still referenced stay loaded in Unity; here every load is kept until UnloadAsset.
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static Object Cached(string file, Type type)
        {
            return AssetFiles.Cached(s_Cache, file, type, () => AssetFiles.Make(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), () => File.ReadAllBytes(file), type));
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<Object>> m_Loaded = new Dictionary<string, List<Object>>();

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null) return null;
            try
            {
                var b = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        b.m_Entries[e.FullName.Replace('\\', '/').ToLowerInvariant()] = ms.ToArray();
                    }
                return b;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle.");
                return null;
            }
        }

        public string[] GetAllAssetNames() { return new List<string>(m_Entries.Keys).ToArray(); }

        // An asset is named by its path in the archive, its file name, or either without the extension.
        List<string> EntryNames(string name)
        {
            name = name.Replace('\\', '/').ToLowerInvariant();
            var found = new List<string>();
            foreach (var k in m_Entries.Keys)
            {
                string file = k.Substring(k.LastIndexOf('/') + 1);
                int dot = file.LastIndexOf('.');
                string bare = dot > 0 ? file.Substring(0, dot) : file;
                string kBare = k.Substring(0, k.Length - file.Length) + bare;
                if (k == name || file == name || bare == name || kBare == name) found.Add(k);
            }
            return found;
        }

        Object Make(string key, Type type)
        {
            string file = key.Substring(key.LastIndexOf('/') + 1);
            return AssetFiles.Cached(m_Loaded, key, type, () => AssetFiles.Make(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), () => m_Entries[key], type));
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            foreach (var k in EntryNames(name)) { var a = Make(k, type); if (a != null) return a; }
            return null;
        }
        public Object[] LoadAssetWithSubAssets(string name) { return LoadAssetWithSubAssets(name, typeof(Object)); }
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { return Array.ConvertAll(LoadAssetWithSubAssets(name, typeof(T)), o => (T)o); }
        public Object[] LoadAssetWithSubAssets(string name, Type type)
        {
            var list = new List<Object>();
            foreach (var k in EntryNames(name)) { var a = Make(k, type); if (a != null) list.Add(a); }
            return list.ToArray();
        }
        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }
        public Object[] LoadAllAssets(Type type)
        {
            var list = new List<Object>();
            foreach (var k in m_Entries.Keys) { var a = Make(k, type); if (a != null) list.Add(a); }
            return list.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var l in m_Loaded.Values) foreach (var a in l) Object.DestroyImmediate(a);
            m_Loaded.Clear();
            m_Entries.Clear();
            m_Destroyed = true;
        }
    }
}
