/*
 * Hashes a string with MD5 over its UTF-8 bytes and returns the digest as uppercase hexadecimal
 * text.
 */
using System.Security.Cryptography;
using System.Text;

namespace SCM.ClientService
{
    /// <summary>
    /// 加密
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// 大写十六进制
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public static string Md5(string plainText)
        {
            //实例化一个md5对像
            MD5 md5 = MD5.Create();
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptPassword = md5.ComputeHash(Encoding.UTF8.GetBytes(plainText));
            string cipher = "";
            for (int i = 0; i < encryptPassword.Length; i++) //转成十六进制字符
            {
                // "X" writes each byte with only the digits it needs, so 0xFF gives "FF" but 0x0A
                // gives "A", and the result can be shorter than 32 characters.
                cipher += encryptPassword[i].ToString("X");
            }
            return cipher;
        }
    }
}
