/*
 * Represents a shop as shown in views: its identity, product, connection string, expiry, invite
 * and QR data, remoting address, WeChat user limit and database state. The two JSON-ignored
 * properties build SQL objects from Connection on demand.
 */
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 门店显示项
    /// </summary>
    public class ViewShopItem
    {
        public string ShopId { get; set; }

        public string ShopNo { get; set; }

        public string ShopName { get; set; }

        public string ShopAddress { get; set; }

        public string AccId { get; set; }

        public string ProductCode { get; set; }

        public string Connection { get; set; }

        public string ExpiredTime { get; set; }

        public string InviteCode { get; set; }

        public string QrcSrc { get; set; }

        public string QrcExpiredTime { get; set; }

        public string RemotingAddress { get; set; }

        public int WeiXinUserLimitCount { get; set; }

        public ViewDatabaseState ViewState { get; set; }

        [JsonIgnore]
        public SqlConnection SqlConnectionClient
        {
            // Each get constructs a new connection that is not yet open; the caller owns it and
            // must dispose it.
            get { return new SqlConnection(Connection); }
        }

        [JsonIgnore]
        public SqlConnectionStringBuilder Conn
        {
            // Each get parses Connection again, so changes made to the returned builder do not
            // change Connection.
            get { return new SqlConnectionStringBuilder(Connection); }
        }
    }
}
