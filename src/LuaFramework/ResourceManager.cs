using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    // Keeps the loaded asset bundles by name.
    public class ResourceManager
    {
        Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public void AddBundle(string name, AssetBundle bundle)
        {
            bundles[name] = bundle;
        }

        // Unloads and forgets the named bundle; a name not held is ignored.
        public void UnLoad(string name)
        {
            AssetBundle bundle;
            if (!bundles.TryGetValue(name, out bundle))
                return;
            bundles.Remove(name);
            if (bundle != null)
                bundle.Unload(true);
        }
    }
}
