/*
 * Runs the shop life cycle against CloudApiStub and SqlServerStub: sign-in, downloading the shop
 * list, the background database check, QR refresh, adding, editing and removing shops, and pushing
 * a remoting address. SignIn seeds one merchant per database name for a new account and logs in.
 * DownShopsAndCheck then blocks on BossContext.RefreshEvent until the check has finished. Tests
 * whose check marks a database set its Boss.State key back to 0 in finally, because registration
 * reads that key to refuse a database that is already taken.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using CloudApi;
using SCM.ClientService;
using SCM.ClientService.Model;
using SCM.ClientService.Services.Client;
using SCM.MiddleWare.Models.ClientModel;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>
    /// The home page's shop jobs through the calls the window makes (LocalClientService,
    /// BossContext's database check, DbValueClient) against both stand-ins.
    /// </summary>
    public class ShopTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own client.
        /// </summary>
        readonly LocalClientService _client = new LocalClientService();

        /// <summary>Signs in a new account whose shops use the given stand-in databases.</summary>
        Account SignIn(string mobile, params string[] databases)
        {
            // Each merchant gets a fresh Guid id and the next merchant code from the server state,
            // changed under its lock. The name nosuchdb is given product okjkv13 and a connection
            // to a database that does not exist, which the check then marks as Error.
            var account = CloudApiStub.AddAccount(mobile, "abc123");
            SqlServerStub.UseContainer();
            lock (CloudApiStub.Server.State)
                foreach (var db in databases)
                    CloudApiStub.Server.State.Merchants.Add(new Merchant
                    {
                        MerchantId = Guid.NewGuid().ToString("N"),
                        MerchantCode = (CloudApiStub.Server.State.NextMerchantCode++).ToString(),
                        MerchantName = "店" + db,
                        Address = db + "路1号",
                        ClientId = account.Id,
                        ProductCode = db == "nosuchdb" ? "okjkv13" : db,
                        ConnectionStr = SqlServerStub.ConnectionString(db),
                        InviteCode = "INV" + db,
                        Qrc = "gQ" + Guid.NewGuid().ToString("N"),
                        QrcExpiredTime = DateTime.Now.AddDays(30),
                        MerchantExpiredTime = DateTime.Now.Date.AddYears(1),
                        UserCount = 10
                    });
            // A failed login stops the test here rather than in a later call.
            Assert.Equal(200, _client.Login(mobile, "abc123", true).Code);
            return account;
        }

        /// <summary>Downloads the shops and waits for the background database check.</summary>
        IList<ViewShopItem> DownShopsAndCheck(string clientId)
        {
            return DownShopsAndCheck(_client, clientId);
        }

        /// <summary>Downloads the shops and waits for the background database check to end, so that no check outlives its test.</summary>
        internal static IList<ViewShopItem> DownShopsAndCheck(LocalClientService client, string clientId)
        {
            // The event is hooked before DownShopsData so a check that ends quickly can't fire
            // before anyone listens. It is cleared afterwards so a later check doesn't set this
            // test's event.
            var done = new ManualResetEventSlim();
            BossContext.Current.RefreshEvent = () => done.Set();
            var shops = client.DownShopsData(clientId);
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            BossContext.Current.RefreshEvent = null;
            return shops;
        }

        static void ResetBossState(string db)
        {
            // The check writes 1 for a shop's database; writing 0 back lets the next test register
            // or check the same database afresh.
            DbValueClient.SetShopKeyValue("Boss.State", "0", SqlServerStub.ConnectionString(db));
        }

        [Fact]
        public void ShopList_DatabaseCheck_MarksReachableShopsNormalAndMissingDatabasesFault()
        {
            var account = SignIn("13800000601", "okonlyv12", "nosuchdb");
            try
            {
                var done = new ManualResetEventSlim();
                BossContext.Current.RefreshEvent = () => done.Set();
                var shops = _client.DownShopsData(account.Id);
                // Rows start unchecked (neither OK nor Error: the grid shows 正验证中...).
                Assert.Equal(2, shops.Count);
                // DownShopsData returns the same list object it stores in BossContext, so the
                // background check's state changes show through shops.
                Assert.Same(shops, BossContext.Current.Shops);
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                BossContext.Current.RefreshEvent = null;

                var ok = shops.Single(s => s.ProductCode == "okonlyv12");
                Assert.Equal(ViewDatabaseState.OK, ok.ViewState);
                // The missing database is found by okjkv13, the product SignIn gives to nosuchdb.
                Assert.Equal(ViewDatabaseState.Error, shops.Single(s => s.ProductCode == "okjkv13").ViewState);
                // The check wrote the shop's keys into its database.
                Assert.Equal(ok.ShopId, DbValueClient.GetShopkeyValue("ID", ok.Connection));
                Assert.Equal("1", DbValueClient.GetShopkeyValue("Boss.State", ok.Connection));

                // A check whose list is replaced while its shops are queued ends all the same, and
                // the next check runs.
                done.Reset();
                BossContext.Current.RefreshEvent = () => done.Set();
                _client.DownShopsData(account.Id);
                BossContext.Current.Shops = new List<ViewShopItem> { new ViewShopItem { ShopId = "another" } };
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                Assert.Equal(ViewDatabaseState.OK, DownShopsAndCheck(account.Id).Single(s => s.ProductCode == "okonlyv12").ViewState);
            }
            finally
            {
                ResetBossState("okonlyv12");
            }
        }

        [Fact]
        public void ShopList_AccountWithoutToken_ReturnsNull()
        {
            CloudApiStub.Start();
            BossContext.Current.Profile = new User { Identity = new LocalProfileUser { Id = "x", AppKey = "k", AppSecret = "s", Mobile = "13800000602" } };
            // Clearing the token makes the download ask for a new one rather than reuse one from
            // an earlier test.
            SCM.MiddleWare.EvmeTorContext.Current.Token = null;
            // An unknown account gets no token, so the download fails as a whole.
            Assert.Null(_client.DownShopsData("x"));
        }

        [Fact]
        public void RefreshQrc_GivesANewTicketImageAndCachesTheTicket()
        {
            var account = SignIn("13800000603", "okdhv15");
            try
            {
                var shop = DownShopsAndCheck(account.Id).Single();
                // The ticket is saved before the call because GetQrcImage updates this same shop
                // item in place.
                var oldTicket = shop.QrcSrc;

                var image = _client.GetQrcImage(shop.ShopId);

                // The image comes back as base64 text; decoding it into a Bitmap with a positive
                // width shows it is a real image.
                using (var bmp = new Bitmap(new MemoryStream(Convert.FromBase64String(image))))
                    Assert.True(bmp.Width > 0);
                Assert.NotEqual(oldTicket, shop.QrcSrc);
                // The new ticket must match the one the server now stores for the merchant, read
                // under the server state's lock.
                lock (CloudApiStub.Server.State)
                    Assert.Equal(CloudApiStub.Server.State.Merchants.Single(m => m.MerchantId == shop.ShopId).Qrc, shop.QrcSrc);
                Assert.True(Convert.ToDateTime(shop.QrcExpiredTime) > DateTime.Now);
                // An unknown shop has no QR code.
                Assert.Null(_client.GetQrcImage("nosuchshop"));
            }
            finally
            {
                ResetBossState("okdhv15");
            }
        }

        [Fact]
        public void AddShop_InnerRegist_AddsTheShopToTheSignedInAccount()
        {
            var account = SignIn("13800000604", "okdhv15");
            var connection = SqlServerStub.ConnectionString("okonlyv12", "ok", "<db-password>");
            try
            {
                // The key is reset first because a 1 left in okonlyv12 would make Regist refuse
                // the database as a copy.
                ResetBossState("okonlyv12");
                var shop = new ClientJsonShop
                {
                    ProductionConnection = connection,
                    ProductCode = "okonlyv12",
                    MerchantName = "第二店",
                    Address = "第二路2号",
                    DataBaseName = "okonlyv12",
                    Mobile = "13800000604",
                    ValidCode = "______",
                    Pwd = Encrypt.Md5("EVMETOR2017101801"),
                    ClientId = account.Id,
                    IsInnerRegist = true,
                    RemotingAddress = "http://127.0.0.1:8090"
                };

                // With IsInnerRegist set, the shop goes to the signed-in account, and the profile
                // identity must still be that account afterwards.
                var response = _client.Regist(shop, true);

                Assert.Equal(200, response.Code);
                Assert.Equal(account.Id, BossContext.Current.Profile.Identity.Id);
                var shops = DownShopsAndCheck(account.Id);
                var added = shops.Single(s => s.ProductCode == "okonlyv12");
                Assert.Equal("第二店", added.ShopName);
                // Registration stores the new shop's id under the key ID in the shop's own
                // database.
                Assert.Equal(added.ShopId, DbValueClient.GetShopkeyValue("ID", connection));
                // A database already registered (Boss.State 1) is refused as a copy.
                Assert.Contains("复制数据库", _client.Regist(shop, true).Message);
            }
            finally
            {
                ResetBossState("okonlyv12");
                ResetBossState("okdhv15");
            }
        }

        [Fact]
        public void ModifyShop_UpdatesTheShopAndTheOtherShopsDatabaseTellsItsOwnId()
        {
            var account = SignIn("13800000605", "okdhv15", "okonlyv12");
            try
            {
                var shops = DownShopsAndCheck(account.Id);
                var shop = shops.Single(s => s.ProductCode == "okdhv15");
                var other = shops.Single(s => s.ProductCode == "okonlyv12");

                // Only the fields the edit needs are sent: id, code, new name and address, the
                // shop's current connection, the client id and a remoting address.
                var response = _client.UpdateShop(new ClientJsonShop
                {
                    MerchantId = shop.ShopId,
                    MerchantCode = shop.ShopNo,
                    MerchantName = "改名店",
                    Address = "新路8号",
                    ProductionConnection = shop.Connection,
                    ClientId = account.Id,
                    RemotingAddress = "http://127.0.0.1:8090"
                });

                Assert.Equal(200, response.Code);
                // Reading the list back from the server shows the change was saved there, not only
                // applied locally.
                var updated = DownShopsAndCheck(account.Id).Single(s => s.ShopId == shop.ShopId);
                Assert.Equal("改名店", updated.ShopName);
                Assert.Equal("新路8号", updated.ShopAddress);
                // The edit form refuses a database whose stored ID is another shop's.
                Assert.Equal(other.ShopId, DbValueClient.GetShopkeyValue("ID", other.Connection));
                Assert.NotEqual(shop.ShopId, DbValueClient.GetShopkeyValue("ID", other.Connection));
                // A null shop is answered with code 500 rather than an exception.
                Assert.Equal(500, _client.UpdateShop(null).Code);
            }
            finally
            {
                ResetBossState("okdhv15");
                ResetBossState("okonlyv12");
            }
        }

        [Fact]
        public void RemoveShop_MarksTheDatabaseRemovedAndDropsTheShop()
        {
            var account = SignIn("13800000606", "okdhv15");
            var shop = DownShopsAndCheck(account.Id).Single();
            // The check has already claimed the database, so Boss.State is 1 before removal.
            Assert.Equal("1", DbValueClient.GetShopkeyValue("Boss.State", shop.Connection));

            var response = _client.RemoveShop(shop.ShopId);

            Assert.Equal(200, response.Code);
            // Removal itself writes Boss.State back to 0, so this test needs no reset in finally.
            Assert.Equal("0", DbValueClient.GetShopkeyValue("Boss.State", shop.Connection));
            Assert.Empty(_client.DownShopsData(account.Id));
            // A shop no longer under the account can't be removed again.
            Assert.Equal(500, _client.RemoveShop(shop.ShopId).Code);
        }

        [Fact]
        public void SyncCallback_UpdatesOnlyTheSelectedShop()
        {
            var account = SignIn("13800000607", "okdhv15", "okonlyv12");
            try
            {
                var shops = DownShopsAndCheck(account.Id);
                var selected = shops.Single(s => s.ProductCode == "okdhv15");

                // Only the shops whose ids are in the list get the new address; the address is
                // also saved in the local profile under Address.
                var response = _client.RefreshWCF("http://127.0.0.1:8097", "1.0.0.0", new List<string> { selected.ShopId });

                Assert.Equal(200, response.Code);
                Assert.Equal("http://127.0.0.1:8097", SqliteContext.Current.GetValue("Address"));
                var after = DownShopsAndCheck(account.Id);
                Assert.Equal("http://127.0.0.1:8097", after.Single(s => s.ShopId == selected.ShopId).RemotingAddress);
                // The shop left out of the list keeps its old address.
                Assert.NotEqual("http://127.0.0.1:8097", after.Single(s => s.ShopId != selected.ShopId).RemotingAddress);
                // Without a signed-in account nothing is sent.
                BossContext.Current.Profile = new User();
                Assert.Equal("账套尚未登录", _client.RefreshWCF("http://127.0.0.1:8097", "1.0.0.0", new List<string> { selected.ShopId }).Message);
            }
            finally
            {
                // The Address key is deleted from the shared SQLite profile so it doesn't carry
                // into other tests.
                SqliteContext.Current.DelProfile("Address");
                ResetBossState("okdhv15");
                ResetBossState("okonlyv12");
            }
        }
    }
}
