/*
 * Dispatches a generic WCF call by name. It resolves the service type from the parameter and takes
 * an instance from the object container. IProductBusiness services first run
 * BOSSPRODUCT_INITCONNECTION to bind the merchant's database. It then finds the method by
 * InvokeName through reflection, deserializes each JSON argument to its declared type, and invokes
 * the method. The return value and any by-ref argument values are wrapped in a ResponseResult and
 * returned as JSON. SQL Server connection failures become a FaultException; other exceptions are
 * rethrown unchanged.
 */
using Newtonsoft.Json;
using SCM.Core;
using SCM.Core.Base;
using SCM.Core.Log;
using SCM.Core.Security;
using SCM.MiddleWare;
using SCM.MiddleWare.ProvideServices;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace SCM.ClientService
{
    /// <summary>
    /// PerCall gives each request a new instance, so the container lookup in the constructor runs
    /// once per request; IncludeExceptionDetailInFaults sends exception details back to the client.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true)]
    public class ClientServiceEntry : IClientServiceEntry
    {

        private enum VerificationState
        {
            /// <summary>
            /// 有效
            /// </summary>
            OK = 0,

            /// <summary>
            /// 禁止访问
            /// </summary>
            ForbiddenRequest = 1,

            /// <summary>
            /// Token丢失
            /// </summary>
            TokenLost = 2

        };

        private IObjectContainer _serviceContainer;

        #region ctor

        public ClientServiceEntry()
        {
            _serviceContainer = ObjectContainerManager.GetCurrentObjectContainer();
        }

        #endregion

        public string InvokeService(ServiceInvokeParameter arg)
        {
            // A null parameter is logged and rejected before any service lookup.
            if (arg == null)
            {
                Logger.Add(new LogData() { LogType = LogType.Event, Message = "调用参数为空,调用异常" });
                throw new FaultException("调用参数为空,调用异常");
            }
            Type serviceType = arg.GetServiceType();
            object serviceOut = null;
            object[] args = null;
            MethodInfo serviceMethod = null;

            try
            {
                // The Count > 0 guard is needed because Aggregate without a seed throws on an
                // empty sequence; each argument becomes "type, value" text, joined by commas.
                if (ServiceConfig.Current.EnableDebugLog && arg.Arguments.Count > 0)
                {
                    var messages = arg.Arguments.ToList().Select(mArg =>
                    {
                        Type argType = mArg.GetArgumentType(serviceType.Name);

                        return string.Format("参数类型:{0},参数值:{1}", argType, mArg.ArgumentData);
                    }).Aggregate((s, s1) => s + "," + s1);

                    Logger.Add(new LogData()
                    {
                        LogType = LogType.Event,
                        MethodName = arg.InvokeName,
                        Message = messages
                    });
                }

                //convert method arguments.
                object serviceInstance = _serviceContainer.Get(serviceType);

                bool canInvoke = true;
                // ServiceBase's version either returns true or throws a FaultException, so the
                // "0x00" fault below comes only from an implementation that returns false.
                if (serviceInstance is IProductBusiness)
                {
                    IProductBusiness productService = serviceInstance as IProductBusiness;
                    canInvoke = productService.BOSSPRODUCT_INITCONNECTION(arg);
                }

                if (!canInvoke)
                {
                    throw new FaultException("此调用服务不可用,缺少关键函数", new FaultCode("0x00"));
                }

                // Looks the method up by name alone; an overloaded name makes GetMethod throw
                // AmbiguousMatchException, which the catch rethrows.
                serviceMethod = serviceInstance.GetType().GetMethod(arg.InvokeName);
                // Arguments are passed by position, so their order in arg.Arguments must match the
                // method's parameter order.
                args = arg.Arguments.Select(x => JsonConvert.DeserializeObject(x.ArgumentData,
                                    x.GetArgumentType(serviceType.Name), new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore })).ToArray();
                //invoke service methods.
                serviceOut = serviceMethod.Invoke(serviceInstance, args);
            }
            catch (Exception ex)
            {
                string requestParameters = Newtonsoft.Json.JsonConvert.SerializeObject(arg);
                // serviceMethod is still null when the failure happens before the lookup, so the
                // requested InvokeName is logged instead.
                var error = string.Format("{0}:{1}请求参数：{2}", serviceType.FullName, serviceMethod != null ? serviceMethod.Name : arg.InvokeName, requestParameters);

                SqlException realException = ex.InnerException as SqlException;
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData() { Message = error, Error = ex });
                }

                if (realException != null)
                {
                    // These error numbers and message fragments count as connection failures and
                    // get the full SqlException text; IndexOf > 0 does not count a fragment at
                    // position 0. Anything else reaches the bare throw, which keeps the original
                    // stack.
                    if (realException.Number == 2 || realException.Number == 233 || realException.Number == 10054 ||
                        realException.Message.IndexOf("error: 0") > 0 || realException.Message.IndexOf("error: 40") > 0)
                    {
                        throw new FaultException(string.Format("数据库连接失败:{0}{1}", Environment.NewLine, realException.ToString()), new FaultCode("服务器异常"));
                    }
                }

                throw;
            }

            ResponseResult<object> retVal = new ResponseResult<object>();
            retVal.Data = serviceOut;
            var serviceArgs = serviceMethod.GetParameters();
            // After Invoke, the args array holds the values the method wrote to its ref/out
            // parameters; e.g. (string a, out int n) puts one entry, n's JSON, into Args.
            for (int i = 0; i <= serviceArgs.Length - 1; i++)
            {
                if (serviceArgs[i].ParameterType.IsByRef)
                {
                    retVal.Args.Add(JsonConvert.SerializeObject(args[i]));
                }
            }
            var actualResult = JsonConvert.SerializeObject(retVal, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });

            if (ServiceConfig.Current.EnableDebugLog)
            {
                Logger.Add(new LogData() { LogType = LogType.Event, MethodName = arg.InvokeName, Message = actualResult });
            }

            return actualResult;
        }

    }

}
