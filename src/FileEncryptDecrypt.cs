/*
 * Writes a string to a file encrypted with DES and reads it back, using the key string's ASCII
 * bytes as both key and IV. The public methods forward to the private ones and rethrow any
 * exception unchanged. Text is converted with Encoding.Default in both directions, so a file only
 * reads back correctly with the same key and under the same default encoding.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class FileEncryptDecrypt
{
    /// <summary>
    /// 对文件加密
    /// </summary>
    /// <param name="sInputText">要加密的内容</param>
    /// <param name="sOutputFilename">输出加密后的文件路径</param>
    /// <param name="sKey">密钥</param>
    private static void EncryptFile(string sInputText, string sOutputFilename, string sKey)
    {
		FileStream fsOutput = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
		//DES算法
        DESCryptoServiceProvider desCP = new DESCryptoServiceProvider();
		// DES takes exactly 8 bytes for key and IV, so sKey must be 8 ASCII characters; other
		// lengths make these setters throw.
		desCP.Key = Encoding.ASCII.GetBytes(sKey);
		desCP.IV = Encoding.ASCII.GetBytes(sKey);
		//加密数据转换
        ICryptoTransform desEncrypt = desCP.CreateEncryptor();
		CryptoStream cryStream = new CryptoStream(fsOutput, desEncrypt, CryptoStreamMode.Write);
		byte[] bytearrayinput =Encoding.Default.GetBytes(sInputText);
        cryStream.Write(bytearrayinput, 0, bytearrayinput.Length);
        // Closing the CryptoStream writes the final padded block, and the file is incomplete
        // without it.
        cryStream.Close();
        fsOutput.Close();
    }

    /// <summary>
    /// 文件解密
    /// </summary>
    /// <param name="sInputFilename">输入要解密的文件路径</param>
    /// <param name="sKey">密钥</param>
    private static string DecryptFile(string sInputFilename, string sKey)
    {
		// 资源文件读取
		DESCryptoServiceProvider desCP = new DESCryptoServiceProvider();
		desCP.Key = Encoding.ASCII.GetBytes(sKey);
		// Decryption only matches when the same key string was used to encrypt, since it supplies
		// both key and IV.
		desCP.IV = Encoding.ASCII.GetBytes(sKey);
		// 文件流读取
		using FileStream fsRead = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
		ICryptoTransform desEncrypt = desCP.CreateDecryptor();
		CryptoStream inputStream = new CryptoStream(fsRead, desEncrypt, CryptoStreamMode.Read);
		using StreamReader sReader = new StreamReader(inputStream, Encoding.Default);
        string text= sReader.ReadToEnd();
        fsRead.Flush();
        fsRead.Close();
		return text;
	}

	public static void Encrypt (string filename,string text,string key)
	{
		try
		{
			// EncryptFile takes the text before the file name, the reverse of this method's order.
			EncryptFile(text,filename, key);
		}
		catch
		{
			throw;
		}
	}
	
    public static string Decrypt(string filename,string key)
	{
		try
		{
			return DecryptFile(filename, key);
		}
		catch
		{
			throw;
		}
	}
}
