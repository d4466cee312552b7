/*
 * Status code constant for a successful data collection, set to 200.
 */
namespace EVMETOR.Core.Contracts
{
    /// <summary>
    /// 服务状态码
    /// </summary>
    public static class ServiceStatusCode
    {
        public const int 采集方法获取数据_成功 = 200;
    }
}
