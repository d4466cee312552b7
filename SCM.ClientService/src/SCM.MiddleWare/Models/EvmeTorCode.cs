/*
 * Defines the response codes: 200 for success and 500 for a server error.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 响应代码
    /// </summary>
    public static class EvmeTorCode
    {
        public const int Success = 200;

        public const int ServerError = 500;
    }
}
