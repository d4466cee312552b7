// Stand-in for the cloud web API's database: accounts, tokens, merchants, SMS codes, WeChat users
// and heartbeats, kept as one JSON file.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace CloudApi
{
    public class CloudState
    {
        public List<Account> Accounts = new List<Account>();
        public List<Token> Tokens = new List<Token>();
        public List<Merchant> Merchants = new List<Merchant>();
        public List<SmsCode> SmsCodes = new List<SmsCode>();
        public List<WeChatUser> WeChatUsers = new List<WeChatUser>();
        public List<HeartBeat> HeartBeats = new List<HeartBeat>();
        public int NextMerchantCode = 100001;

        public static CloudState Load(string file)
        {
            return File.Exists(file) ? JsonConvert.DeserializeObject<CloudState>(File.ReadAllText(file)) : new CloudState();
        }

        public void Save(string file)
        {
            var tmp = file + ".tmp";
            File.WriteAllText(tmp, JsonConvert.SerializeObject(this, Formatting.Indented));
            if (File.Exists(file)) File.Delete(file);
            File.Move(tmp, file);
        }
    }

    public class Account
    {
        public string Id { get; set; }
        public string Mobile { get; set; }
        public string UName { get; set; }
        /// <summary>The password as the client sends it: SCM.ClientService.Encrypt.Md5 of the plain text.</summary>
        public string Pwd { get; set; }
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        /// <summary>The callback address last sent with refreshwcf.</summary>
        public string RemotingAddress { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class Token
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string AccountId { get; set; }
        public DateTime Expires { get; set; }
    }

    public class Merchant
    {
        public string MerchantId { get; set; }
        public string MerchantCode { get; set; }
        public string MerchantName { get; set; }
        public string Address { get; set; }
        /// <summary>The owning account; empty once the shop was removed from it.</summary>
        public string ClientId { get; set; }
        public string ProductCode { get; set; }
        public string ConnectionStr { get; set; }
        public string DataSource { get; set; }
        public string DataBaseName { get; set; }
        /// <summary>The client's callback address (http://host:port).</summary>
        public string WcfAddress { get; set; }
        public string ShopVer { get; set; }
        public string InviteCode { get; set; }
        /// <summary>The current WeChat QR ticket.</summary>
        public string Qrc { get; set; }
        public DateTime QrcExpiredTime { get; set; }
        public DateTime MerchantExpiredTime { get; set; }
        /// <summary>How many WeChat users may be bound.</summary>
        public int UserCount { get; set; }
    }

    public class SmsCode
    {
        public string Phone { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
        public string OldPhone { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>A WeChat user bound to one shop (the fields of WeChatShopUser plus the shop).</summary>
    public class WeChatUser
    {
        /// <summary>Identifies the WeChat user (UpdateUser's userId).</summary>
        public string OpenId { get; set; }
        public string ShopId { get; set; }
        public string ShopName { get; set; }
        public string ProductCode { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        /// <summary>"1" enabled, "0" disabled.</summary>
        public string IsEnabled { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>The POS operator code assigned with updateusercode.</summary>
        public string SysRoleCode { get; set; }
    }

    public class HeartBeat
    {
        public string ProviderId { get; set; }
        public string Mac { get; set; }
        public DateTime First { get; set; }
        public DateTime Last { get; set; }
        public int Count { get; set; }
    }
}
