/*
 * Sets itself as the LuaFileUtils instance and takes its bundle mode from AppConst.LuaBundleMode.
 * It registers Lua asset bundles under lower-case names and can unload every registered bundle.
 */
using System;
using UnityEngine;

namespace LuaFramework {
    public class LuaLoader : LuaInterface.LuaFileUtils {
        public LuaLoader() {
            instance = this;
            beZip = AppConst.LuaBundleMode;
        }

        /// <summary>
        /// 添加打入Ab包的Lua文件
        /// </summary>
        public void AddBundle(string bundleName, AssetBundle bundle) {
            if(string.IsNullOrEmpty(bundleName) || bundle == null) return;
            AddSearchBundle(bundleName.ToLower(), bundle);
        }

		/// <summary>
		/// 读取文件
		/// </summary>
		public override byte[] ReadFile(string fileName) {
            return base.ReadFile(fileName);
        }

        /// <summary>
        /// 释放Bundle
        /// </summary>
        public void UnLoadBundle() {
            // Unload(true) also destroys assets loaded from each bundle. zipMap is left as it was.
            foreach(var de in zipMap) {
                Debug.Log("unload " + de.Key);
                de.Value.Unload(true);
            }
        }
    }
}
