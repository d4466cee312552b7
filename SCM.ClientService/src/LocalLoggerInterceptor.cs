/*
 * A Castle DynamicProxy interceptor that runs the intercepted call first and then, when debug
 * logging is on, writes one LocalVariable log entry with the method name, time, arguments as JSON
 * and return value. An exception from the call propagates before any logging, so failed calls are
 * not recorded here.
 */
using Castle.DynamicProxy;
using Newtonsoft.Json;
using SCM.Core;
using SCM.Core.Base;
using SCM.Core.Log;
using SCM.Core.Utility;
using System;

namespace SCM.ClientService
{
    public class LocalLoggerInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            invocation.Proceed();
            InvocationLog log = new InvocationLog()
            {
                MethodName = invocation.Method.Name,
                RecordTime = DateTime.Now
            };
            if (ServiceConfig.Current.EnableDebugLog)
            {
                if (invocation.Arguments.Length > 0)
                    log.Args = JsonUtility.SerializeJson(invocation.Arguments);
                // ReturnValue is null for void methods and for null results, so no Result is
                // written then; if JSON serialization throws, ToString is used instead.
                if (invocation.ReturnValue != null && invocation.ReturnValue.GetType() != typeof(void))
                {
                    try
                    {
                        log.Result = JsonUtility.SerializeJson(invocation.ReturnValue);
                    }
                    catch
                    {
                        log.Result = invocation.ReturnValue.ToString();
                    }
                }

                Logger.Add(new LogData()
                {
                    LogType = LogType.LocalVariable,
                    Message = JsonUtility.SerializeJson(log)
                });
            }

        }
    }

    /// <summary>
    /// Also used by WcfLoggerInterceptor, as both share this namespace.
    /// </summary>
    class InvocationLog
    {
        public string Args { get; set; }
        public string MethodName { get; set; }
        public string Result { get; set; }
        public DateTime RecordTime { get; set; }
    }
}
