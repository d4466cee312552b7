/*
 * Exercises three library pieces on their own: the SqliteContext key-value profile, the fixed
 * Product list, and how LocalDbConfig builds a SQL Server connection string. Each test uses only
 * values it sets or the library's built-in data.
 */
using System;
using System.IO;
using System.Linq;
using SCM.ClientService;
using SCM.ClientService.Model;
using Xunit;

namespace BossAssistant.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SqliteContext_stores_reads_and_deletes_in_an_encrypted_profile()
        {
            // Writing the same key twice must leave a single value, the last one.
            SqliteContext.Current.SetKeyValue("Test.Key", "one");
            SqliteContext.Current.SetKeyValue("Test.Key", "two");
            Assert.Equal("two", SqliteContext.Current.GetValue("Test.Key"));
            // The lowercase prefix is expected to find a key stored as Test.Key.
            Assert.Contains("two", SqliteContext.Current.GetValues("test."));

            SqliteContext.Current.DelProfile("Test.Key");
            // After deletion GetValue gives an empty string, not null.
            Assert.Equal(string.Empty, SqliteContext.Current.GetValue("Test.Key"));

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profile.bin");
            // A plain SQLite file starts with its 15-byte format header. The file is opened with
            // FileShare.ReadWrite because the context may still hold it open, and a different
            // header shows the profile is not stored as plain SQLite.
            var head = new byte[16];
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                stream.Read(head, 0, head.Length);
            Assert.NotEqual("SQLite format 3", System.Text.Encoding.ASCII.GetString(head, 0, 15));
        }

        [Fact]
        public void Product_GetProducts_lists_the_four_products_in_order()
        {
            var products = Product.GetProducts();
            Assert.Equal(new[] { "okdhv15", "okonlyv12", "okjdv17", "okjkv13" }, products.Select(p => p.DataBaseName));
            Assert.Equal("OKCY4", products.Last().User);
            Assert.Equal("九鼎17", products[2].ChName);
        }

        [Fact]
        public void LocalDbConfig_adds_the_port_only_when_it_is_not_the_default()
        {
            var config = new LocalDbConfig { Instance = "srv", Port = "1433", DataBaseName = "okjdv17", UserName = "ok", UserPwd = "p" };
            // With port 1433, the default, no port is added; with 1500 it is appended after a
            // comma, as server,port.
            Assert.Contains("Data Source=srv;", config.GetConnectionString());
            config.Port = "1500";
            Assert.Contains("srv,1500", config.GetConnectionString());
            // Passing false as the second argument leaves the port out even when it is not the
            // default, and the first argument sets the connect timeout.
            Assert.Contains("Data Source=srv;", config.GetConnectionString(5, false));
            Assert.Contains("Connect Timeout=9", config.GetConnectionString(9));
        }
    }
}
