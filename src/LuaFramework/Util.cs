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
    }
}
