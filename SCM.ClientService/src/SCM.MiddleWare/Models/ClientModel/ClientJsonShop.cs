/*
 * Carries the shop registration or modification data that a client submits: merchant identity and
 * address, product code, database connection details, remoting address, mobile number, password
 * and verification code, shop version, and the IsInnerRegist flag.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 门店注册/修改提交模型
    /// </summary>
    public class ClientJsonShop
    {
        public string ClientId { get; set; }

        public string MerchantId { get; set; }

        public string MerchantCode { get; set; }

        public string MerchantName { get; set; }

        public string Address { get; set; }

        public string ProductCode { get; set; }

        public string ProductionConnection { get; set; }

        public string DataSource { get; set; }

        public string DataBaseName { get; set; }

        public string RemotingAddress { get; set; }

        public string Mobile { get; set; }

        public string Pwd { get; set; }

        public string ValidCode { get; set; }

        public string ShopVer { get; set; }

        public bool IsInnerRegist { get; set; }
    }
}
