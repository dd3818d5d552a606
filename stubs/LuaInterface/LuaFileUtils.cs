// Stand-in for the ToLua runtime: where Lua files are read from, and the platform folder name.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// ReadFile("x") reads "x.lua" (".lua" is added when missing): when beZip, the asset of that
    /// name ("Main.lua", "ui/Panel.lua") in the first bundle added with AddSearchBundle that has
    /// it; else the file under the first search path that has it.
    /// </summary>
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance;
        public bool beZip = false;
        protected List<string> searchPaths = new List<string>();
        protected Dictionary<string, AssetBundle> zipMap = new Dictionary<string, AssetBundle>();

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null) instance = new LuaFileUtils();
                return instance;
            }
        }

        public void AddSearchPath(string path)
        {
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        public void AddSearchBundle(string name, AssetBundle bundle)
        {
            zipMap[name] = bundle;
        }

        public virtual byte[] ReadFile(string fileName)
        {
            if (!fileName.EndsWith(".lua")) fileName += ".lua";
            if (beZip)
            {
                foreach (AssetBundle bundle in zipMap.Values)
                {
                    TextAsset text = bundle.LoadAsset<TextAsset>(fileName);
                    if (text != null) return text.bytes;
                }
                return null;
            }
            foreach (string dir in searchPaths)
            {
                string path = Path.Combine(dir, fileName);
                if (File.Exists(path)) return File.ReadAllBytes(path);
            }
            return null;
        }
    }

    public static class LuaConst
    {
        /// <summary>The platform's folder name.</summary>
        public static string osDir
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android: return "Android";
                    case RuntimePlatform.WindowsPlayer: return "Windows";
                    default: return "Linux";
                }
            }
        }
    }
}
