/*
 * Extends the merchant micro-message user with Ln, the shop id, and the product's code and name.
 */
using SCM.ClientService.Model;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 门店微信用户
    /// </summary>
    public class WeChatShopUser : MerchantMicroMsgUser
    {
        public string Ln { get; set; }

        public string ShopId { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }
    }
}
