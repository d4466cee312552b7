/*
 * Contract the server calls back on the client; both methods carry AnonymousMethod and return only
 * a success flag.
 */
using SCM.Core.Attr;

namespace SCM.MiddleWare.ProvideServices
{
    /// <summary>
    /// 供服务端调用客户端的服务;两个方法都不访问门店数据库,按匿名方法调用
    /// </summary>
    public interface IClientRemoteService
    {
        [AnonymousMethod]
        bool InvokeClient();

        [AnonymousMethod]
        bool SendMessage(string message);
    }
}
