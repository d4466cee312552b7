/*
 * Flags a method for anonymous calls; IsAnonymous is true unless the attribute sets it otherwise.
 */
using System;

namespace SCM.Core.Attr
{
    /// <summary>
    /// 标记可匿名调用的服务方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AnonymousMethodAttribute : Attribute
    {
        public bool IsAnonymous { get; set; } = true;
    }
}
