/*
 * Contract for shop, account, user and remoting operations, mostly keyed by client or shop id.
 * Most calls return EvmeTorResponse; downloads return lists, and the logout, remoting state and
 * product checks return bool.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ClientServices
{
    /// <summary>
    /// 客户端与云端之间的服务
    /// </summary>
    public interface ILocalClientService
    {
        IList<ViewShopItem> DownShopsData(string clientId);

        EvmeTorResponse DownAccountData(string clientId);

        EvmeTorResponse RemoveShop(string shopId);

        bool LoginOutClient(string clientId);

        string GetQrcImage(string shopId);

        EvmeTorResponse UpdateShop(ClientJsonShop shop);

        /// <summary>
        /// shops defaults to null, so callers can leave out the shop list.
        /// </summary>
        EvmeTorResponse RefreshWCF(string wcfAddress, string shopVer, List<string> shops = null);

        IList<ProductOperator> GetOperators(string shopId);

        /// <summary>
        /// isAccountReg is true when the caller leaves it out.
        /// </summary>
        EvmeTorResponse Regist(ClientJsonShop shop, bool isAccountReg = true);

        EvmeTorResponse Login(string userId, string pwd, bool isPwd);

        EvmeTorResponse UpdateAccount(AccountModel accountData);

        bool CheckRemotingState();

        /// <summary>
        /// remoteService defaults to an empty string when the caller leaves it out.
        /// </summary>
        EvmeTorResponse CheckCurrentRemotingServiceState(string remoteService = "");

        IList<WeChatShopUser> DownUsers();

        EvmeTorResponse UpdateUser(string userId, string shopId, bool isEnable);

        EvmeTorResponse UpdateWeChatUser(WeChatShopUser user);

        EvmeTorResponse RemoveWeChatUser(WeChatShopUser user);

        bool SupportProduct(string productCode);
    }
}
