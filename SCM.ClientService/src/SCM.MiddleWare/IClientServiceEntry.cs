/*
 * WCF contract with a single operation that takes a ServiceInvokeParameter and returns a string.
 */
using System.ServiceModel;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 客户端服务入口
    /// </summary>
    [ServiceContract]
    public interface IClientServiceEntry
    {
        [OperationContract]
        string InvokeService(ServiceInvokeParameter arg);
    }
}
