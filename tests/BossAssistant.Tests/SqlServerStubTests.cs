using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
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

            DbValueClient.SetShopKeyValue("ID", "shop-1", conn);
            DbValueClient.SetShopKeyValue("Code", "A100", conn);
            DbValueClient.SetShopKeyValue("ID", "shop-2", conn);

            Assert.Equal("shop-2", DbValueClient.GetShopkeyValue("ID", conn));
            Assert.Equal("A100", DbValueClient.GetShopkeyValue("Code", conn));
            var helper = new MsSqlHelper(conn);
            Assert.True(Convert.ToInt32(helper.ExecuteQueryAsSingle("SELECT COUNT(0) FROM v_sys_DataDict WHERE TableName='t_sys_boss'", CommandType.Text)) > 0);
            Assert.Equal("A100", helper.ExecuteQueryAsSingle("SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='Code'", CommandType.Text));
        }

        [Fact]
        public void MsSqlHelper_ReadsScalar()
        {
            var helper = new MsSqlHelper(SqlServerStub.ConnectionString("okjkv13", "OKCY4", "<db-password-2>")) { CommandTimeout = 3 };

            helper.ExecuteNonQuery("select 1", CommandType.Text);
            Assert.Equal(2, Convert.ToInt32(helper.ExecuteQueryAsSingle("select count(0) from dbo.[branches]", CommandType.Text)));
        }

        [Theory]
        [InlineData("nosuchdb", "ok", "<db-password>", 4060)]
        [InlineData("okdhv15", "ok", "wrong", 18456)]
        public void Login_IsRefusedAsSqlServerRefusesIt(string database, string user, string password, int number)
        {
            var helper = new MsSqlHelper(SqlServerStub.ConnectionString(database, user, password));

            var e = Assert.Throws<SqlException>(() => helper.ExecuteNonQuery("select 1", CommandType.Text));
            Assert.Equal(number, e.Number);
        }

        [Fact]
        public void StoredProcedure_FillsOutputParameterThroughDapper()
        {
            using (var db = new SqlConnection(SqlServerStub.ConnectionString("okonlyv12")))
            {
                var parameters = new DynamicParameters();
                parameters.Add("@as_branchlist", "0001,0002");
                parameters.Add("@adt_from", DateTime.Today.AddDays(-100));
                parameters.Add("@adt_to", DateTime.Today.AddDays(1));
                parameters.Add("@PerNum", 2);
                parameters.Add("@PageNum", 1);
                parameters.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

                var rows = db.Query<dynamic>("pr_bossrpt_pur_settle", parameters, commandType: CommandType.StoredProcedure).ToList();

                Assert.Equal(2, rows.Count);
                Assert.Equal(3, parameters.Get<int>("@totCnt"));
            }
        }
    }
}
