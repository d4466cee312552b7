using System.Linq;
using System.Net.Http;
using System.Reflection;
using SCM.ClientService;
using SCM.ClientService.Model;
using SCM.ClientService.Services.Client;
using SCM.Core.Utility;
using SCM.MiddleWare;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>The library's own cloud calls against the cloud web API stand-in.</summary>
    public class CloudApiTests
    {
        readonly LocalClientService _client = new LocalClientService();

        [Fact]
        public void Login_ByPassword_SetsIdentityFromTheCloud()
        {
            var account = CloudApiStub.AddAccount("13800000101", "abc123", "一号店");

            var response = _client.Login("13800000101", "abc123", true);

            Assert.Equal(200, response.Code);
            Assert.Equal(account.Id, BossContext.Current.Profile.Identity.Id);
            Assert.Equal(account.AppKey, BossContext.Current.Profile.Identity.AppKey);
            // DownAccountData (through a password token) brought the nickname.
            Assert.Equal(account.UName, BossContext.Current.Profile.UName);
            // Sign-in also saves the profile locally as JSON under the key Profile, which this
            // reads back.
            Assert.Equal(account.Id, SqliteContext.Current.GetValue("Profile").DeserializeJsonToObject<LocalProfileUser>().Id);
        }

        [Fact]
        public void Login_WrongPassword_IsRefusedWithTheServerMessage()
        {
            CloudApiStub.AddAccount("13800000102", "abc123");

            var response = _client.Login("13800000102", "abc124", true);

            Assert.Equal(500, response.Code);
            Assert.Equal("账号或密码错误", response.Message);
        }

        [Fact]
        public void Login_BySmsCode_UsesTheCodeSendSmSAskedFor()
        {
            var account = CloudApiStub.AddAccount("13800000103", "abc123");

            var sent = new LocalSmSService().SendSmS(new RegistSmSModel { Mobile = "13800000103", ProductCode = "okjdv17" }, ValidCodeType.Login);
            var code = CloudApiStub.LastCode("13800000103", "Login");

            Assert.Equal(200, sent.Code);
            Assert.Matches("^[0-9]{4}$", code);
            Assert.Equal(500, _client.Login("13800000103", code == "0000" ? "0001" : "0000", false).Code);
            Assert.Equal(200, _client.Login("13800000103", code, false).Code);
            Assert.Equal(account.Id, BossContext.Current.Profile.Identity.Id);
            // A code is good for one sign-in.
            Assert.Equal("验证码错误或已过期", _client.Login("13800000103", code, false).Message);
        }

        [Fact]
        public void Regist_StoresTheProfileAndSwitchesTheAccount()
        {
            CloudApiStub.Start();
            // A fresh User clears any identity an earlier test left, so the profile checks below
            // can only pass if Regist set them.
            BossContext.Current.Profile = new User();
            new LocalSmSService().SendSmS(new RegistSmSModel { Mobile = "13800000104", ProductCode = "okjdv17" }, ValidCodeType.Regist);
            var shop = new ClientJsonShop
            {
                ProductionConnection = "Data Source=127.0.0.1,1;Initial Catalog=okjdv17;User ID=ok;Password=x;Connect Timeout=1",
                ProductCode = "okjdv17",
                MerchantName = "注册店",
                Address = "注册路1号",
                Mobile = "13800000104",
                Pwd = Encrypt.Md5("abc123"),
                ValidCode = CloudApiStub.LastCode("13800000104", "Regist"),
                RemotingAddress = "http://127.0.0.1:8090"
            };

            var response = _client.Regist(shop, true);

            Assert.Equal(200, response.Code);
            var account = CloudApiStub.Server.State.Accounts.Single(a => a.Mobile == "13800000104");
            Assert.Equal(account.Id, SqliteContext.Current.GetValue("Profile").DeserializeJsonToObject<LocalProfileUser>().Id);
            Assert.Equal("13800000104", BossContext.Current.Profile.Mobile);
            Assert.Equal(account.AppSecret, BossContext.Current.Profile.Identity.AppSecret);
            Assert.Equal("注册店", CloudApiStub.Server.State.Merchants.Single(m => m.ClientId == account.Id).MerchantName);
            // The code was used up.
            Assert.Equal("验证码错误或已过期", _client.Regist(shop, true).Message);
        }

        [Fact]
        public void DownShopsData_FillsTheShopsOfTheAccount()
        {
            var account = CloudApiStub.AddAccount("13800000105", "abc123", "东店", "西店");
            _client.Login("13800000105", "abc123", true);

            var shops = ShopTests.DownShopsAndCheck(_client, account.Id);

            // Names are sorted so the comparison does not depend on the order in which the shops
            // come back.
            Assert.Equal(new[] { "东店", "西店" }, BossContext.Current.Shops.Select(s => s.ShopName).OrderBy(n => n).ToArray());
            Assert.Equal(2, shops.Count);
            Assert.All(BossContext.Current.Shops, s => Assert.Equal(account.Id, s.AccId));
        }

        [Fact]
        public void ExpiredToken_IsRefreshedAndTheCallSucceeds()
        {
            var account = CloudApiStub.AddAccount("13800000106", "abc123", "南店");
            _client.Login("13800000106", "abc123", true);
            var first = EvmeTorContext.Current.Token;

            // After this, the shop download below has to refresh the token, which is why both the
            // access and the refresh token are asserted to have changed.
            CloudApiStub.Server.ExpireTokens();
            var shops = ShopTests.DownShopsAndCheck(_client, account.Id);

            Assert.Equal("南店", shops.Single().ShopName);
            Assert.NotEqual(first.AccessToken, EvmeTorContext.Current.Token.AccessToken);
            Assert.NotEqual(first.RefreshToken, EvmeTorContext.Current.Token.RefreshToken);
            // Every token request (sign-in, then refresh) sets the one Accept header again.
            var client = (HttpClient)typeof(OauthWebClient).GetField("_client", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Single(client.DefaultRequestHeaders.Accept);
        }
    }
}
