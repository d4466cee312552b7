/*
 * Wraps a service response made of a code, a message and untyped data; a new response starts with
 * Code already set to Success.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 网络服务响应
    /// </summary>
    public class EvmeTorResponse
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }

        public EvmeTorResponse()
        {
            Code = EvmeTorCode.Success;
        }
    }
}
