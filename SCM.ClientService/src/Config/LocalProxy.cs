/*
 * Builds interface proxies with no implementation behind them, whose calls are sent to a remote
 * WCF service. PreProceed packs the calling method's declaring type, name, anonymous flag and
 * every argument (type serialized, value as JSON) into a ServiceInvokeParameter. PerformProceed
 * sends that parameter over a basic HTTP binding and keeps the JSON reply. PostProceed turns the
 * reply's Data into the return value and its Args into ref/out arguments. The pending parameter
 * and the reply live in interceptor fields, so each call relies on these three steps running in
 * that order on one interceptor instance.
 */
using Castle.DynamicProxy;
using Newtonsoft.Json;
using SCM.Core.Attr;
using SCM.Core.Utility;
using SCM.MiddleWare;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml;

namespace SCM.ClientService.Config
{
    internal class LocalInvokerInterceptor<T> : StandardInterceptor
           where T : class
    {
        /// <summary>
        /// The call being built: PreProceed replaces it on every call and InvokeService sends it.
        /// </summary>
        ServiceInvokeParameter _invokeParameter;
        public Action<ServiceInvokeParameter> BeforeInvokeAction { get; set; }
        protected override void PreProceed(IInvocation invocation)
        {
            _invokeParameter = new ServiceInvokeParameter()
            {
                TypeData = (invocation.Method.DeclaringType).SerializeObjectToBytes(),
                InvokeName = invocation.Method.Name
            };

            // The callback runs before the anonymous flag and the arguments are filled in, so it
            // can only rely on TypeData and InvokeName.
            if (BeforeInvokeAction != null)
            {
                BeforeInvokeAction(_invokeParameter);
            }

            //参数
            ParameterInfo[] parameters = invocation.Method.GetParameters();
            // The lookup includes inherited attributes; when none is found, IsAnonymous keeps
            // whatever value the new parameter object starts with.
            var anonymousMethodAttribute = invocation.Method.GetCustomAttributes(typeof(AnonymousMethodAttribute), true).FirstOrDefault();
            if (anonymousMethodAttribute != null)
            {
                _invokeParameter.IsAnonymous = (anonymousMethodAttribute as AnonymousMethodAttribute).IsAnonymous;
            }

            // One InvokeArgument per argument, in declaration order, paired with parameters[i].
            // Ref and out parameters are sent too, with their current values, and their by-ref
            // type is what gets serialized.
            for (int i = 0; i <= invocation.Arguments.Length - 1; i++)
            {
                var argument = new InvokeArgument()
                {
                    ArgumentType = parameters[i].ParameterType.SerializeObjectToBytes(),
                    ArgumentData = JsonConvert.SerializeObject(invocation.Arguments[i]),
                };
                _invokeParameter.Arguments.Add(argument);
            }

            base.PreProceed(invocation);
        }

        protected override void PerformProceed(IInvocation invocation)
        {
            // The default proceed is never called on success, so the next interceptor only runs
            // from the catch in InvokeService.
            _jsonResult = InvokeService(invocation);
        }

        protected override void PostProceed(IInvocation invocation)
        {
            // With no reply, bool gives false, decimal gives zero, string gives empty and any other
            // value type its default. Any other return type keeps whatever ReturnValue already
            // holds, and out/ref arguments are left as they are.
            if (string.IsNullOrEmpty(_jsonResult))
            {
                if (invocation.Method.ReturnType == typeof(bool))
                {
                    invocation.ReturnValue = false;
                }
                else if (invocation.Method.ReturnType == typeof(decimal))
                {
                    invocation.ReturnValue = Decimal.Zero;
                }
                else if (invocation.Method.ReturnType == typeof(string))
                {
                    invocation.ReturnValue = string.Empty;
                }
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                {
                    // Covers the other value types, e.g. an int return gives 0.
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }

                // No reset is needed on this path because _jsonResult is already empty.
                return;
            }

            //如果有返回值则设置 返回值 和 args
            SetReturnValue(invocation, _jsonResult);

            // Cleared once the reply has been applied to the invocation.
            _jsonResult = string.Empty;
        }

        /// <summary>
        /// The reply is a ResponseResult JSON object: Data carries the return value and Args
        /// carries one JSON string per ref/out parameter.
        /// </summary>
        private void SetReturnValue(IInvocation invocation, string result)
        {
            //返回值和out/ref 参数
            IList<string> argsJson = null;
            ParameterInfo[] parameters = invocation.Method.GetParameters();
            if (invocation.Method.ReturnType != typeof(void))
            {
                // Closing ResponseResult over the method's return type lets Data deserialize to
                // that type, e.g. a method returning int reads ResponseResult<int>.
                var responseResultType = typeof(ResponseResult<>).MakeGenericType(invocation.Method.ReturnType);
                var responseResult = JsonConvert.DeserializeObject(result, responseResultType, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                invocation.ReturnValue = responseResultType.GetProperty("Data").GetValue(responseResult, null);
                // The as cast leaves argsJson null if Args is not an IList<string>.
                argsJson = responseResultType.GetProperty("Args").GetValue(responseResult, null) as IList<string>;
            }
            else
            {
                // A void method has no Data to read, so only Args is taken, via
                // ResponseResult<object>.
                argsJson = (JsonConvert.DeserializeObject(result, typeof(ResponseResult<object>)) as ResponseResult<object>).Args;
            }

            // With no Args, ref/out arguments keep the values the caller passed in.
            if (argsJson == null || argsJson.Count == 0)
            {
                return;
            }
            SetArgsValue(invocation, parameters, argsJson);
        }

        /// <summary>
        /// Args entries are consumed in order, one per by-ref parameter, and other parameters are
        /// skipped without using an entry. For (int a, ref string b, out int c), args[0] goes to b
        /// and args[1] to c. If there are fewer entries than by-ref parameters, the indexing
        /// throws.
        /// </summary>
        private void SetArgsValue(IInvocation invocation, ParameterInfo[] parameters, IList<string> args)
        {
            int argsIndex = 0;
            for (int i = 0; i <= parameters.Length - 1; i++)
            {
                if (!parameters[i].ParameterType.IsByRef)
                {
                    continue;
                }

                // A non-null current value sets the target type to its runtime type. A null one
                // falls back to the element type of the by-ref parameter, e.g. Int32& gives Int32.
                var parameterType = invocation.Arguments[i] == null
             ? (parameters[i].ParameterType.HasElementType ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType)
             : invocation.Arguments[i].GetType();

                var argValue = JsonConvert.DeserializeObject(args[argsIndex], parameterType, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                argsIndex++;
                invocation.Arguments[i] = argValue;
            }
        }

        private string InvokeService(IInvocation invocation)
        {
            // Host and port come from the shared BossContext on every call, so changes to them
            // take effect on the next call.
            var server = string.Format("http://{0}:{1}/", BossContext.Current.Internet, BossContext.Current.Port);
            var binding = GetBasicHttpBinding();
            // T is IClientServiceEntry here, and Substring(1) drops its leading character, so the
            // endpoint is the server root plus ClientServiceEntry.svc.
            var endpoint = new EndpointAddress(server + typeof(T).Name.Substring(1) + ".svc");
            try
            {
                // Each call creates a new channel factory and disposes it when the call ends.
                using (var factory = new ChannelFactory<T>(binding, endpoint))
                {
                    var channel = factory.CreateChannel();
                    return (channel as IClientServiceEntry).InvokeService(_invokeParameter);
                }

            }
            catch (Exception)
            {
                // Proceed runs the next interceptor, ExceptionInterceptor, before the rethrow, which
                // keeps the original stack trace.
                invocation.Proceed();
                throw;
            }
        }

        /// <summary>
        /// Carries the reply from PerformProceed to PostProceed.
        /// </summary>
        private string _jsonResult = string.Empty;
        private string _clientToken = string.Empty;

        /// <summary>
        /// Every timeout is 3 seconds, message and buffer sizes are int.MaxValue, and messages are
        /// UTF-8 text with security mode None.
        /// </summary>
        private BasicHttpBinding GetBasicHttpBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding()
            {
                OpenTimeout = new TimeSpan(0, 0, 3),
                SendTimeout = new TimeSpan(0, 0, 3),
                ReceiveTimeout = new TimeSpan(0, 0, 3),
                CloseTimeout = new TimeSpan(0, 0, 3)
            };
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.ReaderQuotas = new XmlDictionaryReaderQuotas();
            // Max is a shared read-only instance, so its values are copied into this binding's own
            // quotas object, which can then be changed below.
            XmlDictionaryReaderQuotas.Max.CopyTo(binding.ReaderQuotas);
            binding.TextEncoding = Encoding.UTF8;
            binding.BypassProxyOnLocal = false;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.AllowCookies = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            // In Buffered mode WCF requires MaxBufferSize to equal MaxReceivedMessageSize; both
            // are int.MaxValue here.
            binding.MaxBufferSize = int.MaxValue;
            binding.TransferMode = TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;
            // Setting MaxDepth to 32 lowers the depth allowed by the Max quotas copied just
            // above. The other quotas stay unlimited.
            binding.ReaderQuotas.MaxDepth = 32;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.Security.Mode = BasicHttpSecurityMode.None;
            binding.Security.Transport.ClientCredentialType =
                HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType =
                HttpProxyCredentialType.None;
            binding.Security.Transport.Realm = "";
            binding.Security.Message.ClientCredentialType =
                BasicHttpMessageCredentialType.UserName;
            binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
            return binding;
        }

    }

    /// <summary>
    /// 本地代理
    /// </summary>
    internal static class LocalProxy
    {
        /// <summary>
        /// A single generator is created once in the static constructor and shared by every proxy
        /// made here.
        /// </summary>
        private static ProxyGenerator _generator;

        static LocalProxy()
        {
            _generator = new ProxyGenerator();
        }

        /// <summary>
        /// 创建本地代理
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="paramInvoke"></param>
        /// <returns></returns>
        static T CreateClientProxy<T>(Action<ServiceInvokeParameter> paramInvoke = null) where T : class
        {
            // The interceptor is always closed over IClientServiceEntry, whatever T is, so every
            // proxied interface goes to the same endpoint. The real interface travels in TypeData.
            var interceptor = new LocalInvokerInterceptor<SCM.MiddleWare.IClientServiceEntry>()
            {
                BeforeInvokeAction = paramInvoke
            };

            // Interceptors run in array order. ExceptionInterceptor is reached only through the
            // invocation.Proceed call in InvokeService's catch.
            var interceptors = new IInterceptor[] { interceptor, new ExceptionInterceptor() };
            // The proxy has no target, so every method must be completed by the interceptors; none
            // falls through to an implementation.
            var instance = _generator.CreateInterfaceProxyWithoutTarget(typeof(T), interceptors);
            T proxy = instance as T;

            if (proxy == null)
            {
                throw new InvalidOperationException("本地服务代理创建失败!");
            }
            return proxy;
        }

        /// <summary>
        /// 获取本地服务代理
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T CreateLocalProxy<T>()
            where T : class
        {
            // Only the first shop is used. With no shops, firstShop is null and the callback
            // throws on the first call, not when the proxy is created.
            var firstShop = BossContext.Current.Shops.FirstOrDefault();
            // firstShop is captured once, when the proxy is created, so later changes to Shops do
            // not reach this proxy. OperatorCode is always sent empty.
            return CreateClientProxy<T>(args =>
            {
                args.MerchantId = firstShop.ShopId;
                args.OperatorCode = string.Empty;
                args.Product = firstShop.ProductCode;
            });
        }
    }
}
