/*
 * Builds a fresh DES instance per call from KEY and disposes it after one encryption or
 * decryption.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace LuaFramework
{
    /// <summary>DES (CBC, PKCS7) of UTF-8 strings to Base64 text; key and IV are the 8 characters of KEY.</summary>
    public class DESEncrypt
    {
        public static string KEY = "Kq7#pZ2m";

        private static DES Create()
        {
            DES des = DES.Create();
            // KEY must give exactly 8 ASCII bytes, or setting Key throws; changing it makes every
            // previously stored value undecryptable.
            des.Key = Encoding.ASCII.GetBytes(KEY);
            des.IV = des.Key;
            return des;
        }

        public static string encrypt(string text)
        {
            using (DES des = Create())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.EncryptCbc(data, des.IV));
            }
        }

        public static string decrypt(string text)
        {
            // Throws on text that is not Base64 or that does not decrypt to valid padding.
            using (DES des = Create())
                return Encoding.UTF8.GetString(des.DecryptCbc(Convert.FromBase64String(text), des.IV));
        }
    }
}
