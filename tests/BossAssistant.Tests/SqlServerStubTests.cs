/*
 * Checks DbValueClient's key-value store against the okjdv17 stub database, logged in as ok. The
 * first test checks that t_sys_boss is created with a data-dictionary entry and that each key
 * keeps its last value. The second checks that the table is made again on a later call after one
 * write fails while another session holds a transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using EVMETOR.Core.Data;
using SCM.ClientService;
using Xunit;

namespace BossAssistant.Tests
{
    public class SqlServerStubTests
    {
        [Fact]
        public void DbValueClient_CreatesTableAndReadsKeysBack()
        {
            SqlServerStub.UseContainer();
            var conn = SqlServerStub.ConnectionString("okjdv17", "ok", "<db-password>");

            // ID is written twice to check overwriting: the read gives shop-2, while Code keeps
            // A100.
            DbValueClient.SetShopKeyValue("ID", "shop-1", conn);
            DbValueClient.SetShopKeyValue("Code", "A100", conn);
            DbValueClient.SetShopKeyValue("ID", "shop-2", conn);

            Assert.Equal("shop-2", DbValueClient.GetShopkeyValue("ID", conn));
            Assert.Equal("A100", DbValueClient.GetShopkeyValue("Code", conn));
            var helper = new MsSqlHelper(conn);
            // Besides holding the values, the new table must also be registered in v_sys_DataDict.
            Assert.True(Convert.ToInt32(helper.ExecuteQueryAsSingle("SELECT COUNT(0) FROM v_sys_DataDict WHERE TableName='t_sys_boss'", CommandType.Text)) > 0);
            Assert.Equal("A100", helper.ExecuteQueryAsSingle("SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='Code'", CommandType.Text));
        }

        [Fact]
        public void DbValueClient_MakesTheTableAgainAfterADatabaseBusyOnce()
        {
            SqlServerStub.UseContainer();
            var conn = SqlServerStub.ConnectionString("okjdv17", "ok", "<db-password>") + ";Application Name=busy";
            using (var other = new SqlConnection(SqlServerStub.ConnectionString("okjdv17")))
            {
                other.Open();
                // Dropping the table first means the next SetShopKeyValue has to create it.
                other.Execute("DROP TABLE IF EXISTS t_sys_boss");
                using (var tra = other.BeginTransaction())
                {
                    // Another session holds the database's write lock, so making the table fails.
                    other.Execute("CREATE TABLE stub_busy(x)", transaction: tra);
                    // Nothing catches here, so this failing write must not throw for the test to
                    // go on.
                    DbValueClient.SetShopKeyValue("ID", "shop-3", conn);
                    tra.Rollback();
                }
            }

            // After the rollback the other session's lock is gone, so this call must make the
            // table and store the value.
            DbValueClient.SetShopKeyValue("ID", "shop-3", conn);

            Assert.Equal("shop-3", DbValueClient.GetShopkeyValue("ID", conn));
        }
    }
}
