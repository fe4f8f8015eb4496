/*
 * Encrypts and decrypts save text with DES. The first eight characters of the key serve as both
 * key and IV. EncryptDES encodes the text as UTF-8, encrypts it and returns Base64. DecryptDES
 * reverses those steps, so both sides must pass the same key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 存档加密: DES (CBC, 密钥兼作向量), 结果为 Base64.
/// </summary>
public class StringEncryption
{
    public static string EncryptDES(string text, string key)
    {
        using (DES des = DES.Create())
        {
            // The key needs at least eight characters, or Substring throws. Those eight characters
            // must also encode to exactly eight UTF-8 bytes, which means ASCII, because DES takes
            // only an 8-byte key.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (ICryptoTransform transform = des.CreateEncryptor(keyBytes, keyBytes))
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    public static string DecryptDES(string text, string key)
    {
        using (DES des = DES.Create())
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] data = Convert.FromBase64String(text);
            using (ICryptoTransform transform = des.CreateDecryptor(keyBytes, keyBytes))
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
