/*
 * Answers every connectivity probe with the same fixed message. PerCall gives each call a fresh
 * RemoteService, which holds no state.
 */
using EvmeTor.Remoting.Service;
using System.ServiceModel;

namespace EvmeTor.ClientBoss.Remoting
{
    /// <summary>
    /// 回调地址检测服务
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class RemoteService : IRemoteService
    {
        public RemoteMessage Invoke()
        {
            return new RemoteMessage { Message = "老板助手服务连接正常!" };
        }
    }
}
