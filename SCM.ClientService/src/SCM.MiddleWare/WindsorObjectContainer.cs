/*
 * Adapts a Castle Windsor container to IObjectContainer. Each Get forwards to Resolve by type, by
 * generic type or by name. The overloads that take a dictionary first copy its entries into
 * Windsor Arguments. DisposeResource disposes the wrapped container, so any later Get call goes to
 * a disposed container.
 */
using System;
using System.Collections.Generic;
using Castle.MicroKernel;
using Castle.Windsor;

namespace SCM.MiddleWare
{
    /// <summary>
    /// Castle Windsor 对象容器
    /// </summary>
    public class WindsorObjectContainer : IObjectContainer
    {
        private readonly IWindsorContainer _container;

        public WindsorObjectContainer(IWindsorContainer container)
        {
            _container = container;
        }

        public object Get(Type type)
        {
            return _container.Resolve(type);
        }

        public T Get<T>()
        {
            return _container.Resolve<T>();
        }

        public object Get(Type type, IDictionary<string, object> args)
        {
            return _container.Resolve(type, ToArguments(args));
        }

        public object Get(string name, IDictionary<string, object> args)
        {
            // The named overload resolves as object, so callers must cast the result themselves.
            return _container.Resolve<object>(name, ToArguments(args));
        }

        public void DisposeResource()
        {
            _container.Dispose();
        }

        private static Arguments ToArguments(IDictionary<string, object> args)
        {
            var arguments = new Arguments();
            // A null dictionary throws here when enumerated; an empty one yields empty Arguments.
            foreach (var arg in args)
            {
                arguments.Add(arg.Key, arg.Value);
            }
            return arguments;
        }
    }
}
