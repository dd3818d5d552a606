// Stand-in for the Unity engine: AssetBundle (a zip archive of assets) and Resources (prefab templates).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return LoadFromMemory(File.ReadAllBytes(path));
        }
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                var b = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        b.entries[e.FullName] = ms.ToArray();
                    }
                return b;
            }
            catch (InvalidDataException) { Debug.LogError("Failed to read data for the AssetBundle."); return null; }
        }

        /// Finds an entry by its path, its file name, or its file name without the extension.
        byte[] Find(string name)
        {
            byte[] d;
            if (entries.TryGetValue(name, out d)) return d;
            foreach (var kv in entries)
            {
                string f = Path.GetFileName(kv.Key);
                if (string.Equals(f, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            }
            return null;
        }
        public Object LoadAsset(string name, Type type)
        {
            var d = Find(name);
            // Only TextAsset results: any other requested type gives null here, unlike Unity,
            // which loads every asset type a bundle holds.
            return d != null && type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(Path.GetFileNameWithoutExtension(name), d) : null;
        }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        /// <summary>
        /// The argument is ignored, so TextAssets already handed out stay usable, whereas Unity
        /// destroys loaded assets when it is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { entries.Clear(); destroyed = true; }
    }

    public static class Resources
    {
        /// "Prefabs/X" as a GameObject: an inactive template named X carrying the MonoBehaviour class X.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return null;
            string n = path.Substring(path.LastIndexOf('/') + 1);
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                    if (t != null && t.Name == n && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
                    {
                        var go = new GameObject(n);
                        World.objects.Remove(go);
                        go.isAsset = true;
                        go.m_Active = false;
                        go.AddComponent(t);
                        return go;
                    }
            }
            return null;
        }
    }
}
