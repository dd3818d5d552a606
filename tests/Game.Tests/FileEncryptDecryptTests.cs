/*
 * Round-trips non-ASCII text through FileEncryptDecrypt. The file must fill whole 8-byte DES
 * blocks and must not contain the plaintext URL. It must decrypt with the same key and throw a
 * CryptographicException with a different one.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

public class FileEncryptDecryptTests
{
    [Fact]
    public void EncryptWritesADesFileThatDecryptReadsBack()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".des");
        string text = "版本 1.0.0 {\"url\":\"http://127.0.0.1\"}";
        try
        {
            FileEncryptDecrypt.Encrypt(path, text, "k3y-8chr");
            byte[] enc = File.ReadAllBytes(path);
            Assert.Equal(0, enc.Length % 8);
            Assert.DoesNotContain("127.0.0.1", Encoding.UTF8.GetString(enc));
            Assert.Equal(text, FileEncryptDecrypt.Decrypt(path, "k3y-8chr"));
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => FileEncryptDecrypt.Decrypt(path, "other-ky"));
        }
        finally { File.Delete(path); }
    }
}
