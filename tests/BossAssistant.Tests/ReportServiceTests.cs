/*
 * Drives report services end to end through ClientServiceEntry.InvokeService. Parameter builds a
 * ServiceInvokeParameter naming a service interface and method, serializes each argument as JSON
 * paired with its declared parameter type, and installs the shop list that InvokeService resolves
 * merchants against. Boss and Retail fix the merchant and product, and Invoke returns the Data
 * member of the JSON reply. The tests compare figures from the seeded databases, the fault
 * messages for bad calls, and the hosted path that CheckRemotingState uses.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Dapper;
using EvmeTor.ClientBoss.Managers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SCM.ClientService;
using SCM.ClientService.Services.Client;
using SCM.ClientService.Services.NPop;
using SCM.Core.Base;
using SCM.Core.Utility;
using SCM.MiddleWare;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare.ProvideServices.Boss;
using SCM.MiddleWare.ProvideServices.NPop;
using SCM.MiddleWare.ProvideServices.Pop;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>
    /// Report services called through ClientServiceEntry.InvokeService (container built as HostManager
    /// builds it) against the SQL Server stand-in's seed; shop m1 runs okdhv15, m2 okonlyv12, operator 1001.
    /// </summary>
    public class ReportServiceTests
    {
        /// <summary>
        /// One shared filter for the retail report calls: branch code -1, today's whole day, and
        /// page 3 of size 3. The paged tests expect two rows from a total of 8, which fits rows 7
        /// and 8 being the only ones on that page.
        /// </summary>
        private static readonly object Condition = new { BranchCode = "-1", StartTime = DateTime.Today, EndTime = DateTime.Today.AddDays(1), PageSize = 3, PageIndex = 3, OrderBy = "1" };

        /// <summary>
        /// Each call also points SqlServerStub at its container and replaces
        /// BossContext.Current.Shops with shops m1 to m3, so every call resolves merchants against
        /// the same list. Argument i is serialized with the type of the method's i-th declared
        /// parameter, so args must follow the method's parameter order; more args than parameters
        /// would throw on types[i]. A null merchant marks the call anonymous.
        /// </summary>
        private static ServiceInvokeParameter Parameter(Type service, string method, string merchant, string product, params object[] args)
        {
            SqlServerStub.UseContainer();
            BossContext.Current.Shops = new List<ViewShopItem>
            {
                new ViewShopItem { ShopId = "m1", ProductCode = "okdhv15", Connection = SqlServerStub.ConnectionString("okdhv15", "ok", "<db-password>") },
                new ViewShopItem { ShopId = "m2", ProductCode = "okonlyv12", Connection = SqlServerStub.ConnectionString("okonlyv12", "ok", "<db-password>") },
                new ViewShopItem { ShopId = "m3", ProductCode = "okjdv17", Connection = SqlServerStub.ConnectionString("okjdv17", "ok", "<db-password>") }
            };
            var types = service.GetMethod(method).GetParameters().Select(p => p.ParameterType).ToList();
            var arg = new ServiceInvokeParameter { TypeData = service.SerializeObjectToBytes(), InvokeName = method, OperatorCode = "1001", MerchantId = merchant, Product = product, IsAnonymous = merchant == null };
            for (int i = 0; i < args.Length; i++)
                arg.Arguments.Add(new InvokeArgument { ArgumentType = types[i].SerializeObjectToBytes(), ArgumentData = JsonConvert.SerializeObject(args[i]) });
            return arg;
        }

        /// <summary>
        /// Boss calls run as shop m1 on okdhv15; Retail calls run as m2 on okonlyv12.
        /// </summary>
        private static JToken Boss(Type service, string method, params object[] args)
        {
            return Invoke(Parameter(service, method, "m1", "okdhv15", args));
        }

        private static JToken Retail(Type service, string method, params object[] args)
        {
            return Invoke(Parameter(service, method, "m2", "okonlyv12", args));
        }

        /// <summary>
        /// Only the Data member of the reply is returned. Faults thrown by InvokeService are not
        /// caught here, so they reach Assert.Throws in the fault tests.
        /// </summary>
        private static JToken Invoke(ServiceInvokeParameter arg)
        {
            return JObject.Parse(new ClientServiceEntry().InvokeService(arg))["Data"];
        }

        /// <summary>
        /// Formats the date back days ago as month-day, the label form the revenue chart uses;
        /// Day(0) is today.
        /// </summary>
        private static string Day(int back)
        {
            return DateTime.Today.AddDays(-back).ToString("MM-dd");
        }

        [Fact]
        public void BossClientService_GetKpiData_splits_today_amounts_of_the_operators_branches()
        {
            // Arguments are passed as strings in GetKpiData's parameter order. Each amount comes
            // back split into whole and fractional text, e.g. 914 and 80 for 914.80.
            var kpi = Boss(typeof(IBossClientService), "GetKpiData", "0", "-1", "1001");

            Assert.Equal(new[] { "914", "80", "27", "72", "76", "23" }, new[] { "K_LeftAmt", "K_RightAmt", "K_CLeftAmt", "K_CRightAmt", "K_PLeftAmt", "K_PRightAmt" }.Select(k => (string)kpi[k]));
            Assert.Equal(33, (int)kpi["K_Persons"]);
            Assert.Equal(12, (int)kpi["K_Sheets"]);
        }

        [Fact]
        public void BossClientService_gives_amounts_without_a_dot_a_00_fraction()
        {
            using (var db = new SqlConnection(SqlServerStub.ConnectionString("okjdv17")))
            {
                // The shop's procedures give whole amounts, e.g. "914" rather than "914.80".
                db.Execute("UPDATE stub_procs SET body = replace(body, '%.2f', '%d') WHERE name IN ('pr_rpt_mobile_kpi_sale_statistics', 'pr_rpt_mobile_member_query')");
                try
                {
                    // Merchant m3 on okjdv17 is in the shop list Parameter installs, though
                    // neither Boss nor Retail uses it.
                    var kpi = Invoke(Parameter(typeof(IBossClientService), "GetKpiData", "m3", "okjdv17", "0", "-1", "1001"));
                    var vip = Invoke(Parameter(typeof(IBossClientService), "GetVipData", "m3", "okjdv17", "0", "-1", "1001"));

                    // With no fractional part the service still fills each right-hand text with
                    // 00.
                    Assert.Equal(new[] { "914", "00", "27", "00", "76", "00" }, new[] { "K_LeftAmt", "K_RightAmt", "K_CLeftAmt", "K_CRightAmt", "K_PLeftAmt", "K_PRightAmt" }.Select(k => (string)kpi[k]));
                    Assert.Equal(new[] { "250", "00", "0", "00" }, new[] { "V_LeftAmt", "V_RightAmt", "V_NLeftAmt", "V_NRightAmt" }.Select(k => (string)vip[k]));
                }
                finally
                {
                    db.Execute("UPDATE stub_procs SET body = replace(body, '%d', '%.2f') WHERE name IN ('pr_rpt_mobile_kpi_sale_statistics', 'pr_rpt_mobile_member_query')");
                }
            }
        }

        [Fact]
        public void KpiClientService_folds_twenty_custom_days_into_seven_groups()
        {
            // The range runs from 19 days ago to today, 20 days. Split into seven groups, six take
            // three days each and the last takes two: days 19 to 17 back first, days 1 and 0 last.
            var line = Boss(typeof(IBossClientKpiService), "GetRevenueAnalysisData", 4, "-1", DateTime.Today.AddDays(-19).ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd"));

            Assert.Equal(7, line["SeriesData0"].Count());
            Assert.Equal(Day(19) + "~" + Day(17), (string)line["SeriesData0"][0]);
            Assert.Equal(Day(1) + "~" + Day(0), (string)line["SeriesData0"][6]);
            // Each SeriesData1 value is the total of its group's days.
            Assert.Equal(new[] { 880.6m, 961.7m, 763.8m, 979.2m, 787.5m, 928.0m, 1091.7m }, line["SeriesData1"].Values<decimal>());
        }

        [Fact]
        public void BusinessStatisticsClientService_feeds_pie_and_bar_from_the_same_rows()
        {
            // Both chart shapes come from one result: the second bar value, 117.6, reappears as
            // the second pie slice's value.
            var chart = Boss(typeof(IBossClientBusinessStatisticsService), "GetBusinessStatisticsData", 0, "-1", "", "");

            Assert.Equal(new[] { "热菜", "凉菜", "酒水" }, chart["bar"]["YAxisData"].Values<string>());
            Assert.Equal(new[] { 675.2m, 117.6m, 122.0m }, chart["bar"]["SeriesData"].Values<decimal>());
            Assert.Equal(117.6m, (decimal)chart["pie"]["SeriesData"][1]["value"]);
        }

        [Fact]
        public void MemberService_GetMembersRechargeData_groups_deposits_of_the_last_30_days()
        {
            var rows = Boss(typeof(IBossClientMemberService), "GetMembersRechargeData", "-1", 2, "", "");

            // The JSON text is compared whole, so field names, their order and the decimal form
            // 1000.0 are all part of what the test fixes.
            Assert.Equal("[{\"Name\":\"金卡\",\"Count\":5,\"Amount\":1000.0},{\"Name\":\"银卡\",\"Count\":5,\"Amount\":900.0}]", rows.ToString(Formatting.None));
        }

        [Fact]
        public void BusinessMonitoringService_splits_income_by_flag_and_pages_discounts()
        {
            var day = Boss(typeof(IBossClientBusinessMonitoringService), "GetBusinessStatisticsTheDayData", "-1");
            Assert.Equal(new[] { "营业分析", "应收统计", "虚收统计", "实收统计", "会员充值" }, day.Select(p => (string)p["ProjectName"]));
            // The first project is skipped, so only the four totals after it are checked.
            Assert.Equal(new[] { 1086.0m, 161.8m, 753.0m, 600.0m }, day.Skip(1).Select(p => (decimal)p["TotalAmount"]));

            // With arguments 1 and 2 the page holds two of the discount rows, while Total still
            // reports all 5.
            var page = Boss(typeof(IBossClientBusinessMonitoringService), "GetDiscountQueryData", "-1", 1, 2);
            Assert.Equal(5, (int)page["Total"]);
            Assert.Equal(2, page["Rows"].Count());
        }

        [Fact]
        public void ClientAnalyzeService_GetItemSummaryData_reads_the_paged_output_total()
        {
            var page = Retail(typeof(IClientAnalyzeService), "GetItemSummaryData", Condition);

            // Total is the procedure's paged output value, 8, not the count of the two rows on
            // page 3.
            Assert.Equal(8, (int)page["Total"]);
            Assert.Equal(new[] { "1005", "1008" }, page["Rows"].Select(r => (string)r["ItemNo"]));
        }

        [Fact]
        public void ClientDescisionService_GetPurBatchData_reads_the_paged_output_total()
        {
            var page = Retail(typeof(IClientDescisionService), "GetPurBatchData", Condition);

            // As in the item summary, Total comes from the output value while Rows holds only the
            // page.
            Assert.Equal(8, (int)page["Total"]);
            Assert.Equal(new[] { 20.0m, 1.3m }, page["Rows"].Select(r => (decimal)r["ProfitAmt"]));
        }

        [Fact]
        public void ClientMonitorService_GetMonitorData_sums_hours_into_four_hour_slots()
        {
            var data = Retail(typeof(IClientMonitorService), "GetMonitorData", Condition);

            // The four non-zero slot amounts add up to RetailAmt: 250.4 + 313.0 + 247.4 + 104.0 =
            // 914.8.
            Assert.Equal(914.8m, (decimal)data["RetailAmt"]);
            Assert.Equal(417.13m, (decimal)data["DiffRate"]);
            Assert.Equal(new[] { "00:00~04:00", "04:00~08:00", "08:00~12:00", "12:00~16:00", "16:00~20:00", "20:00~24:00" }, data["ChartData"].Select(d => (string)d["Btime"]));
            // Each amount is rounded to two places so double arithmetic doesn't break the
            // comparison; the two early slots are 0 because the seed has no sales before 08:00.
            Assert.Equal(new[] { 0, 0, 250.4, 313.0, 247.4, 104.0 }, data["ChartData"].Select(d => Math.Round((double)d["RetailAmt"], 2)));
        }

        [Fact]
        public void NPopClientCommonService_SendMessage_sends_the_operators_branches()
        {
            // The test reads back the row written for code 7, which holds 0001,0002, the same
            // merged branch list BOSSPRODUCT_INITCONNECTION gives for m2.
            Assert.True((bool)Retail(typeof(INPopClientCommonService), "SendMessage", new { BranchCode = "-1", Code = "7" }));

            using (var db = new SqlConnection(SqlServerStub.ConnectionString("okonlyv12")))
                Assert.Equal("0001,0002", db.QueryFirst<string>("SELECT branch_list FROM stub_messages WHERE op = '7'"));
        }

        [Fact]
        public void ClientPopService_GetReportData_sums_payments_by_way()
        {
            // The end time carries 23:59:59 so today's payments count; rows come back one per
            // payment way in the order asserted.
            var rows = Retail(typeof(IClientPopService), "GetReportData", new { oper_type = "2", time_begin = DateTime.Today.AddDays(-19).ToString("yyyy-MM-dd"), time_end = DateTime.Today.ToString("yyyy-MM-dd 23:59:59") });

            Assert.Equal(new[] { "代金券", "现金", "微信", "支付宝" }, rows.Select(r => (string)r["pay_name"]));
            Assert.Equal(new[] { 1071.6m, 1826.0m, 2853.5m, 641.4m }, rows.Select(r => (decimal)r["amt"]));
        }

        [Fact]
        public void InvokeService_logs_with_debug_logging_on()
        {
            // EnableDebugLog is process-wide, so it is switched off in finally; the test checks
            // that the call with logging still returns both branches.
            ServiceConfig.Current.EnableDebugLog = true;
            try
            {
                Assert.Equal(2, Retail(typeof(IClientMonitorService), "GetBranches").Count());
            }
            finally
            {
                ServiceConfig.Current.EnableDebugLog = false;
            }
        }

        [Fact]
        public void InvokeService_faults_for_a_product_that_is_not_registered()
        {
            // m2 is listed with okonlyv12, so asking for okjkv13 makes the lookup fail; the
            // message names the merchant, not the product.
            var e = Assert.Throws<FaultException>(() => Invoke(Parameter(typeof(IClientAnalyzeService), "GetEmpSaleData", "m2", "okjkv13", Condition)));

            Assert.Equal("助手端产品：m2,尚未注册,读取用户数据失败", e.Message);
            Assert.Equal("0x9999", e.Code.Name);
            // So does a merchant the program doesn't know, though its product is registered.
            Assert.Equal("助手端产品：m9,尚未注册,读取用户数据失败", Assert.Throws<FaultException>(() => Invoke(Parameter(typeof(IBossClientService), "GetKpiData", "m9", "okdhv15", "0", "-1", "1001"))).Message);
        }

        [Fact]
        public void InvokeService_faults_without_an_argument()
        {
            // A null parameter gives a FaultException with its own message rather than a
            // null-reference error.
            Assert.Equal("调用参数为空,调用异常", Assert.Throws<FaultException>(() => Invoke(null)).Message);
        }

        [Fact]
        public void CheckRemotingState_calls_InvokeClient_through_the_hosted_entry()
        {
            // The call is built only to install the shop list and container; its result is
            // discarded.
            Parameter(typeof(IClientMonitorService), "GetBranches", "m2", "okonlyv12");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The port comes from a listener bound to port 0 and released; Internet is set to
            // loopback so the remoting check addresses this machine.
            BossContext.Current.Port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            BossContext.Current.Internet = "127.0.0.1";
            try
            {
                Assert.True(HostManager.Current.RegistService());
                // The host's first request is slow under mono (seconds); LocalProxy allows 3 s.
                new ChannelFactory<IClientServiceEntry>(new BasicHttpBinding(), "http://127.0.0.1:" + BossContext.Current.Port + "/ClientServiceEntry.svc").CreateChannel()
                    .InvokeService(Parameter(typeof(IClientRemoteService), "InvokeClient", null, null));
                Assert.True(new LocalClientService().CheckRemotingState());
            }
            finally
            {
                HostManager.Current.CloseServices();
            }
            // After CloseServices the same check returns false.
            Assert.False(new LocalClientService().CheckRemotingState());
            BossContext.Current.Port = BossContext.Current.Internet = null;
        }

        [Fact]
        public void BOSSPRODUCT_INITCONNECTION_sets_up_the_merchants_shop_or_passes_anonymous_calls()
        {
            var service = new ClientMonitorService();
            // An anonymous parameter passes without any shop lookup; a named merchant sets
            // MergedBranchCodes and OperatorCode from m2's database and the parameter.
            Assert.True(service.BOSSPRODUCT_INITCONNECTION(new ServiceInvokeParameter { IsAnonymous = true }));

            Assert.True(service.BOSSPRODUCT_INITCONNECTION(Parameter(typeof(IClientMonitorService), "GetBranches", "m2", "okonlyv12")));
            Assert.Equal("0001,0002", service.MergedBranchCodes);
            Assert.Equal("1001", service.OperatorCode);
        }
    }
}
