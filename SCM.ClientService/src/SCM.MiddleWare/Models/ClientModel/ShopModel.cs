/*
 * Describes a shop downloaded from the cloud: merchant identity and nullable expiry time, client
 * and product codes, connection string, invite code, QR code with its nullable expiry, WCF
 * address, user count and address.
 */
using System;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 云端下载的门店
    /// </summary>
    public class ShopModel
    {
        public string MerchantId { get; set; }

        public string MerchantCode { get; set; }

        public string MerchantName { get; set; }

        public DateTime? MerchantExpiredTime { get; set; }

        public string ClientId { get; set; }

        public string ConnectionStr { get; set; }

        public string ProductCode { get; set; }

        public string InviteCode { get; set; }

        public string Qrc { get; set; }

        public DateTime? QrcExpiredTime { get; set; }

        public string WcfAddress { get; set; }

        public int UserCount { get; set; }

        public string Address { get; set; }
    }
}
