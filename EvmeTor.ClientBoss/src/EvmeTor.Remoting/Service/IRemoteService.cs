/*
 * WCF web contract with one operation, Invoke, which answers a GET on invoke with a bare JSON
 * RemoteMessage; HostManager hosts it under the remote path of the local port.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace EvmeTor.Remoting.Service
{
    /// <summary>
    /// 回调地址检测服务: GET /remote/invoke
    /// </summary>
    [ServiceContract]
    public interface IRemoteService
    {
        [OperationContract]
        [WebGet(UriTemplate = "invoke", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        RemoteMessage Invoke();
    }

    [DataContract]
    public class RemoteMessage
    {
        [DataMember]
        public string Message { get; set; }
    }
}
