using System;
using System.Security.Cryptography;

namespace MivoVex.Download
{
    public static class FileCheck
    {
        /// <summary>
        /// Whether the md5 (lowercase hex) of buff[offset, offset + count) equals md5.
        /// </summary>
        public static bool CheckByMD5(byte[] buff, int offset, int count, string md5)
        {
            byte[] hash = MD5.HashData(new ReadOnlySpan<byte>(buff, offset, count));
            return Convert.ToHexString(hash).ToLowerInvariant() == md5;
        }
    }
}
