/*
 * Exercises LocalClientService's WeChat user calls against the cloud stub. Each test adds an
 * account with shops and binds users by calling the stub's scan endpoint with a shop's QR ticket.
 * It then logs in and checks both the returned data and the stub's stored state.
 */
using System.Linq;
using System.Net;
using SCM.ClientService.Services.Client;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>The WeChat users page's calls (WeiXinUControl) against the cloud stand-in.</summary>
    public class WeChatUserTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so each test gets its own
        /// client.
        /// </summary>
        readonly LocalClientService _client = new LocalClientService();

        /// <summary>Binds a WeChat user to a shop the way WeChat does: by scanning its QR ticket.</summary>
        static void Scan(string ticket, string mobile)
        {
            using (var web = new WebClient())
            {
                // The mobile fills both the user name, prefixed with u, and the mobile parameter.
                web.DownloadString(string.Format("http://127.0.0.1:{0}/wechat/scan?ticket={1}&name=u{2}&mobile={2}", CloudApiStub.Server.Port, ticket, mobile));
            }
        }

        [Fact]
        public void DownUsers_NumbersTheUsersInProductOrder()
        {
            var account = CloudApiStub.AddAccount("13800000801", "abc123", "九鼎店", "德慧店");
            var shops = CloudApiStub.Server.State.Merchants.Where(m => m.ClientId == account.Id).ToList();
            // Giving the second shop okdhv15 puts its user first, so the line numbers follow
            // product order rather than scan order.
            shops[1].ProductCode = "okdhv15";
            Scan(shops[0].Qrc, "13700000801");
            Scan(shops[1].Qrc, "13700000802");
            _client.Login("13800000801", "abc123", true);

            var users = _client.DownUsers();

            Assert.Equal(new[] { "1 德慧15 13700000802", "2 九鼎17 13700000801" },
                users.OrderBy(u => u.Ln).Select(u => u.Ln + " " + u.ProductName + " " + u.Mobile));
        }

        [Fact]
        public void EnableAssignAndRemove_ReachTheCloud()
        {
            var account = CloudApiStub.AddAccount("13800000802", "abc123", "一号店");
            Scan(CloudApiStub.Server.State.Merchants.Single(m => m.ClientId == account.Id).Qrc, "13700000803");
            _client.Login("13800000802", "abc123", true);
            var user = _client.DownUsers().Single();
            // stored is read once, before the calls, so the later asserts rely on the stub
            // changing this same object.
            var stored = CloudApiStub.Server.State.WeChatUsers.Single(u => u.OpenId == user.OpenId);

            // Passing false disables the user, which the stub stores as "0".
            Assert.Equal(200, _client.UpdateUser(user.OpenId, user.ShopId, false).Code);
            Assert.Equal("0", stored.IsEnabled);
            user.SysRoleCode = "1001";
            Assert.Equal(200, _client.UpdateWeChatUser(user).Code);
            Assert.Equal("1001", stored.SysRoleCode);
            Assert.Equal(200, _client.RemoveWeChatUser(user).Code);
            Assert.DoesNotContain(stored, CloudApiStub.Server.State.WeChatUsers);
            // A user the cloud no longer has: the page shows the server's message.
            Assert.Equal("微信用户不存在", _client.RemoveWeChatUser(user).Message);
        }
    }
}
