/*
 * Sends SMS codes, either from a registration model or from a mobile and old mobile pair, each
 * tagged with a ValidCodeType.
 */
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ClientServices
{
    /// <summary>
    /// 短信验证码服务
    /// </summary>
    public interface ILocalSmSService
    {
        EvmeTorResponse SendSmS(RegistSmSModel registModel, ValidCodeType validType);

        EvmeTorResponse SendSmS(string mobile, string oldMobile, ValidCodeType validType);
    }
}
