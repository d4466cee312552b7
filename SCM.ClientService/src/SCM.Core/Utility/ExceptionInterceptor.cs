/*
 * Castle DynamicProxy interceptor that writes an Exception entry for each intercepted call.
 */
using Castle.DynamicProxy;
using SCM.Core.Log;

namespace SCM.Core.Utility
{
    /// <summary>
    /// 代理调用异常记录; 位于拦截链末端, 代理无目标对象, 故不再 Proceed
    /// </summary>
    public class ExceptionInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            // The entry holds only the method name and a fixed message; no exception object or
            // arguments are recorded.
            Logger.Add(new LogData()
            {
                LogType = LogType.Exception,
                MethodName = invocation.Method.Name,
                Message = "本地服务调用失败"
            });
        }
    }
}
