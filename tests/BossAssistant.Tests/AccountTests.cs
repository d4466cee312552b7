using System.Linq;
using SCM.ClientService;
using SCM.ClientService.Services.Client;
using SCM.MiddleWare.Models;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>The account page's calls (AccUControl) against the cloud stand-in.</summary>
    public class AccountTests
    {
        readonly LocalClientService _client = new LocalClientService();
        readonly LocalSmSService _sms = new LocalSmSService();

        [Fact]
        public void UpdateAccount_ChangesNicknameAndPassword_WithTheSmsCode()
        {
            var account = CloudApiStub.AddAccount("13800000501", "abc123");
            _client.Login("13800000501", "abc123", true);
            _sms.SendSmS("13800000501", "", ValidCodeType.AccountModify);
            // Pwd carries the Md5 hash, the form AddAccount stores, while the later sign-in passes
            // the plain new password.
            var change = new AccountModel { ClientId = account.Id, Mobile = "13800000501", OldMobile = "", Pwd = Encrypt.Md5("new123abc"), Name = "新昵称" };

            change.ValidCode = "000000";
            Assert.Equal("验证码错误或已过期", _client.UpdateAccount(change).Message);
            change.ValidCode = CloudApiStub.LastCode("13800000501", "AccountModify");
            Assert.Equal(200, _client.UpdateAccount(change).Code);

            Assert.Equal("新昵称", account.UName);
            Assert.Equal(200, _client.Login("13800000501", "new123abc", true).Code);
        }

        [Fact]
        public void UpdateAccount_MovesTheAccountToTheNewMobile()
        {
            var account = CloudApiStub.AddAccount("13800000502", "abc123");
            _client.Login("13800000502", "abc123", true);
            _sms.SendSmS("13800000503", "13800000502", ValidCodeType.AccountChanged);

            var result = _client.UpdateAccount(new AccountModel
            {
                ClientId = account.Id, Mobile = "13800000503", OldMobile = "13800000502", Pwd = "", Name = account.UName,
                ValidCode = CloudApiStub.LastCode("13800000503", "AccountChanged")
            });

            Assert.Equal(200, result.Code);
            Assert.Equal("13800000503", CloudApiStub.Server.State.Accounts.Single(a => a.Id == account.Id).Mobile);
        }
    }
}
