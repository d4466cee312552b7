/*
 * Null-tolerant conversions built on TryStr, which turns null and DBNull into an empty string.
 * This lets database field values be passed in directly.
 */
using System;

namespace SCM.Core.Utility
{
    /// <summary>
    /// 数据转换(失败时返回默认值)
    /// </summary>
    public static class ConvertExtensions
    {
        public static string TryStr(this object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static decimal TryDec(this object value)
        {
            decimal result;
            // An empty string fails to parse, so null and DBNull both give 0.
            return decimal.TryParse(value.TryStr(), out result) ? result : 0M;
        }

        public static DateTime TryDateTime(this object value, DateTime defaultValue)
        {
            DateTime result;
            // Parses with the current culture; empty or unparsable text returns defaultValue.
            return DateTime.TryParse(value.TryStr(), out result) ? result : defaultValue;
        }
    }
}
