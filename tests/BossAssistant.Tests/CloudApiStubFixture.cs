using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CloudApi;
using SCM.ClientService;
using SCM.ClientService.Config;
using SCM.MiddleWare;

namespace BossAssistant.Tests
{
    /// <summary>
    /// The cloud web API stand-in (stubs/CloudApi) started once in the test process, on a free
    /// loopback port with a temporary state file. Start() must run before anything touches
    /// OauthWebClient, which reads ClientConstant.WebApiAddress once.
    /// </summary>
    public static class CloudApiStub
    {
        private static readonly object Lock = new object();

        public static CloudServer Server { get; private set; }

        public static CloudServer Start()
        {
            lock (Lock)
            {
                if (Server == null)
                {
                    var listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                    listener.Stop();
                    var state = Path.Combine(Path.GetTempPath(), "cloudapi-" + Guid.NewGuid().ToString("N") + ".json");
                    Server = new CloudServer(port, state) { Log = _ => { } };
                    Server.Start();
                    ClientConstant.WebApiAddress = string.Format("http://127.0.0.1:{0}/", port);
                    ClientConstant.Weixin_Qrc_Url = string.Format("http://127.0.0.1:{0}/showqrcode?ticket=", port);
                }
                return Server;
            }
        }

        /// <summary>Runs the call while the stand-in can't be reached, then starts it again with the same state.</summary>
        public static void Unreachable(Action call)
        {
            var old = Start();
            lock (old.State) old.State.Save(old.StateFile);
            old.Stop();
            try
            {
                call();
            }
            finally
            {
                Server = new CloudServer(old.Port, old.StateFile) { Log = _ => { } };
                Server.Start();
            }
        }

        /// <summary>
        /// Adds an account (password as the client hashes it) with the given shops straight to the
        /// stand-in's state, and forgets any token the previous test left.
        /// </summary>
        public static Account AddAccount(string mobile, string password, params string[] shopNames)
        {
            Start();
            EvmeTorContext.Current.Token = null;
            lock (Server.State)
            {
                var account = new Account
                {
                    Id = Guid.NewGuid().ToString("N"),
                    Mobile = mobile,
                    UName = "老板" + mobile.Substring(7),
                    Pwd = Encrypt.Md5(password),
                    AppKey = Guid.NewGuid().ToString("N").Substring(0, 16),
                    AppSecret = Guid.NewGuid().ToString("N"),
                    CreateTime = DateTime.Now
                };
                Server.State.Accounts.Add(account);
                foreach (var name in shopNames)
                {
                    Server.State.Merchants.Add(new Merchant
                    {
                        MerchantId = Guid.NewGuid().ToString("N"),
                        MerchantCode = (Server.State.NextMerchantCode++).ToString(),
                        MerchantName = name,
                        Address = name + "路1号",
                        ClientId = account.Id,
                        ProductCode = "okjdv17",
                        ConnectionStr = "Data Source=127.0.0.1,1;Initial Catalog=okjdv17;User ID=ok;Password=x;Connect Timeout=1",
                        InviteCode = "INV" + name.Length,
                        Qrc = "gQ" + Guid.NewGuid().ToString("N"),
                        QrcExpiredTime = DateTime.Now.AddDays(30),
                        MerchantExpiredTime = DateTime.Now.Date.AddYears(1),
                        UserCount = 10
                    });
                }
                return account;
            }
        }

        /// <summary>The SMS code the stand-in last "sent" to a phone for a code type.</summary>
        public static string LastCode(string phone, string type)
        {
            lock (Server.State)
            {
                return Server.State.SmsCodes.Last(c => c.Phone == phone && c.Type == type).Code;
            }
        }
    }
}
