using System.Text.RegularExpressions;

namespace SCM.Core.Utility
{
    /// <summary>
    /// 正则校验
    /// </summary>
    public static class RegexUtility
    {
        /// <summary>
        /// 大陆手机号码
        /// </summary>
        public static bool IsPhoneNumber(string value)
        {
            // Needs exactly 11 digits: a 1, then a digit from 3 to 9, then nine more digits. A
            // second digit of 2 fails.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 密码: 英文与数字混合, 长度大于6位小于18位
        /// </summary>
        public static bool CheckPassWord(string value)
        {
            // Needs 7 to 17 ASCII letters or digits with at least one of each. "abc1234" passes,
            // while "abcdefg" and anything with a symbol fail.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]{7,17}$");
        }
    }
}
