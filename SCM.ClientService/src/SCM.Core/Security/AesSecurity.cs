/*
 * Encrypts a UTF-8 string with AES under a fixed key and IV and returns Base64. Aes.Create
 * defaults to CBC mode with PKCS7 padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SCM.Core.Security
{
    /// <summary>
    /// AES 加密(CBC, PKCS7, Base64 输出)
    /// </summary>
    public static class AesSecurity
    {
        private const string Key = "SCM.Core.Security.AesSecurity.K1";
        private const string IV = "SCM.Core.AES.IV1";

        public static string AESEncrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                // The 32-character key gives 32 bytes, which selects AES-256, and the IV gives the
                // 16 bytes the block size needs. Other lengths make these setters throw.
                aes.Key = Encoding.UTF8.GetBytes(Key);
                aes.IV = Encoding.UTF8.GetBytes(IV);
                using (var encryptor = aes.CreateEncryptor())
                {
                    // A null plainText makes GetBytes throw ArgumentNullException.
                    var data = Encoding.UTF8.GetBytes(plainText);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
