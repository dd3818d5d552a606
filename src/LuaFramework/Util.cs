using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace LuaFramework
{
    public static class Util
    {
        /// <summary>The data folder (extracted and updated files), ending with '/'.</summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath + "/data/"; }
        }

        /// <summary>The folder of downloaded zips, ending with '/'.</summary>
        public static string DataZipPath
        {
            get { return Application.persistentDataPath + "/zip/"; }
        }

        public static bool IsFileExist(string path)
        {
            return File.Exists(path);
        }

        /// <summary>Lowercase hex md5 of a file.</summary>
        public static string md5file(string file)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(file))
                return System.Convert.ToHexString(md5.ComputeHash(fs)).ToLowerInvariant();
        }

        public static byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static string BuildString(params object[] args)
        {
            return string.Concat(args);
        }

        /// <summary>Bytes as megabytes with two decimals (callers add the unit).</summary>
        public static string ToByteUnitFormat(long bytes)
        {
            return (bytes / 1024.0 / 1024.0).ToString("F2", CultureInfo.InvariantCulture);
        }

        /// <summary>Records a tracking point (logged; the tracking service is not part of this repository).</summary>
        public static void GameDot(int id)
        {
            Debug.Log("GameDot " + id);
        }

        public static void GameDotWithCB(int id, System.Action cb)
        {
            GameDot(id);
            if (cb != null)
                cb();
        }

        /// <summary>Calls module.func(args) in the running Lua state; null when none runs or the function is missing.</summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaInterface.LuaState lua = LuaHelper.GetLuaState();
            if (lua == null)
                return null;
            LuaInterface.LuaFunction f = lua.GetFunction(module + "." + func);
            if (f == null)
                return null;
            object[] r = f.Call(args);
            f.Dispose();
            return r;
        }

        public static object[] CallMethod<T>(string module, string func, T arg)
        {
            return CallMethod(module, func, new object[] { arg });
        }
    }
}
