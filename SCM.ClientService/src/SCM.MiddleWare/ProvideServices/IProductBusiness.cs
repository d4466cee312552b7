/*
 * Single-method contract that receives a whole ServiceInvokeParameter and reports success as a
 * bool.
 */
namespace SCM.MiddleWare.ProvideServices
{
    /// <summary>
    /// 产品业务服务:调用前初始化连接
    /// </summary>
    public interface IProductBusiness
    {
        bool BOSSPRODUCT_INITCONNECTION(ServiceInvokeParameter args);
    }
}
