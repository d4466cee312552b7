/*
 * Lenient conversions on object that return fallback values instead of failing.
 */
using System;

namespace SCM.Core
{
    /// <summary>
    /// 对象转换(失败时返回默认值)
    /// </summary>
    public static class ObjectExtensions
    {
        public static decimal TryDecimal(this object value)
        {
            decimal result;
            // Null or unparsable text gives 0. Parsing uses the current culture's separators.
            return value != null && decimal.TryParse(value.ToString(), out result) ? result : 0M;
        }

        /// <summary>
        /// 转换为指定类型; 失败时 returnDefault 为真返回该类型的默认值, 否则抛出异常
        /// </summary>
        public static object TryConvert(this object value, Type type, bool returnDefault)
        {
            try
            {
                return Convert.ChangeType(value, type);
            }
            catch
            {
                // A bare throw rethrows ChangeType's InvalidCastException, FormatException or
                // OverflowException with its original stack trace.
                if (!returnDefault) throw;
                // A value type gets its zero value, so int gives 0; a reference type gets null.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
