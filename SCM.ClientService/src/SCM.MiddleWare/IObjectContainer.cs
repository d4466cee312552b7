/*
 * Resolves objects by type, by generic type or by name, optionally with named arguments.
 * DisposeResource releases what the container holds.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 对象容器
    /// </summary>
    public interface IObjectContainer
    {
        object Get(Type type);

        T Get<T>();

        object Get(Type type, IDictionary<string, object> args);

        object Get(string name, IDictionary<string, object> args);

        void DisposeResource();
    }
}
