/*
 * Requests SMS validation codes by posting a phone number, a code type and a machine MAC value
 * anonymously to the validcode endpoint through OauthWebClient, then returns the endpoint's
 * response.
 */
using System;
using SCM.Core.Log;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using EVMETOR.Core.Utils;

namespace SCM.ClientService.Services.Client
{
    public class LocalSmSService:ILocalSmSService
    {
        public EvmeTorResponse  SendSmS(RegistSmSModel registModel, ValidCodeType validType)
        {
            var returnValue = new EvmeTorResponse() {Code = EvmeTorCode.ServerError,Message = "发送失败!" };
            // A null model gets a ServerError response with a parameter message and a warning log,
            // and no request is sent.
            if (registModel == null)
            {
                returnValue.Message = "短信息发送参数异常";
                Logger.Add(new LogData()
                {
                    Message = "短信息发送失败：参数异常",
                    LogType = LogType.Warning
                } );
                return returnValue;
            }
            // The post's response replaces the default failure response, so on this path the
            // result is whatever the endpoint returns. The MAC is sent as Computer.GetMacAddress
            // gives it.
            returnValue = OauthWebClient.AnonymousPost("api/clients/client/validcode",
                new 
                {
                    Phone = registModel.Mobile,
                    Type = validType,
                    Mac = Computer.GetMacAddress(),
                    ProductCode = registModel.ProductCode,
                });
            return returnValue;
        }

        public EvmeTorResponse SendSmS(string mobile, string oldMobile, ValidCodeType validType)
        {
            var returnValue = new EvmeTorResponse();
            returnValue.Code = EvmeTorCode.ServerError;
            returnValue.Message = "发送失败!";
            // This overload passes the MAC through Encrypt.Md5, adds OldPhone, and leaves
            // ProductCode, ValidCode and UserName empty. Its result also comes solely from the
            // post, so the ServerError values set just above never reach the caller.
            returnValue = OauthWebClient.AnonymousPost("api/clients/client/validcode",
                new
                    {
                        Phone = mobile,
                        Type = validType,
                        ProductCode = "",
                        ValidCode = "",
                        Mac = Encrypt.Md5(Core.Utility.Computer.Instance.MacAddress),
                        OldPhone = oldMobile,
                        UserName = ""
                    });
            return returnValue;
        }
    }
}
