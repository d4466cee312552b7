/*
 * Serves the reporting portal from stored procedures: it lists the branches the current operator
 * may log into, grouped by area, and reads KPI, member and live business figures for a branch.
 * Queries use the inherited DB connection and OperatorCode. Amounts arrive as text and are split
 * at the dot into integer and fraction strings for display. Every method but GetFilterBranches
 * catches any exception, logs it and returns an empty list or model, so callers never see a
 * failure.
 */
using Dapper;
using Newtonsoft.Json;
using SCM.ClientService;
using SCM.Core;
using SCM.Core.Base;
using SCM.Core.Log;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.Boss.Portal;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare.ProvideServices.Boss;
using EVMETOR.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;

namespace SCM.ClientService.Services
{
    /// <summary>
    /// Answers both the client service and product business contracts, overriding the branch filter
    /// from ServiceBase.
    /// </summary>
    public class BossClientService : ServiceBase, IBossClientService, IProductBusiness
    {
        /// <summary>
        /// Unlike the other methods it has no try block, so a failure in GetCyBranches reaches the
        /// caller.
        /// </summary>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            return BasicBossDataBase.GetCyBranches(DB, OperatorCode);
        }

        /// <summary>
        /// 获取可登入的门店
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public IList<AreaToBranchItem> GetBranches(int type)
        {
            // 调试日志 - 输出请求日志
            if (ServiceConfig.Current.EnableDebugLog)
            {
                Logger.Add(new LogData() { LogType = LogType.Debug, Message = string.Format("请求：{0}", "pr_wxsf_branch_get") });
            }

            try
            {
                List<AreaToBranchItem> datas = new List<AreaToBranchItem>();

                // The operator code comes from the base class and type is passed through as given;
                // buffered mode reads every row before ToList.
                List<dynamic> rows = DB.Query<dynamic>("pr_rpt_mobile_get_operator_login_branch", new 
                {
                    opercode = OperatorCode,
                    type = type
                }, null, true, null, CommandType.StoredProcedure).ToList();
                // With no rows the method falls through to the empty list at the end instead of
                // returning an empty area list here.
                if (rows.Count > 0)
                {
                    List<BranchShortItem> branches = new List<BranchShortItem>();
                    // Columns are read by name from the dynamic row, so the procedure must return
                    // branch_no, branch_name, areaname and areano.
                    rows.ForEach(r =>
                    {
                        branches.Add(new BranchShortItem()
                        {
                            BranchCode = r.branch_no,
                            BranchName = r.branch_name,
                            AreaName = r.areaname,
                            AreaNo = r.areano
                        });
                    });

                    // One group is built per distinct raw AreaNo, in the order each first appears;
                    // the comparison is untrimmed, so "01" and "01 " form two groups.
                    foreach (string item in branches.Select(b => b.AreaNo).Distinct().ToList())
                    {
                        AreaToBranchItem area = new AreaToBranchItem();
                        // Null, empty and blank area codes are distinct keys, so each one present
                        // makes its own group, all with value "00".
                        if (string.IsNullOrWhiteSpace(item))
                        {
                            area.value = "00";
                            area.label = "其它";
                        }
                        else
                        {
                            area.value = item.Trim();
                            // FirstOrDefault always finds a match here because item was taken from
                            // this same list.
                            area.label = branches.FirstOrDefault(b => string.Equals(b.AreaNo, item)).AreaName;
                        }
                        // Children are matched on the raw code, while their labels and values are
                        // trimmed for display.
                        area.children = branches.Where(b => string.Equals(b.AreaNo, item)).Select(b => new BranchItem() { label = b.BranchName.Trim(), value = b.BranchCode.Trim() }).ToList();
                        datas.Add(area);
                    }

                    return datas;
                }
            }
            catch (Exception ex)
            {
                // This failure is logged as a warning, whereas the portal methods below log
                // errors.
                Logger.Add(new LogData()
                {
                    LogType = LogType.Warning,
                    Error = ex,
                    MethodName = "GetBranches",
                    Message = "获取可用的门店信息有误"
                });
            }

            // Reached both when the procedure returns no rows and after a logged exception.
            return new List<AreaToBranchItem>();
        }

        /// <summary>
        /// 获取当前时间段内所有的Kpi数据
        /// </summary>
        /// <param name="dateType">时间维度</param>
        /// <param name="branchNo">门店ID</param>
        /// <param name="opercode">操作员编码</param>
        /// <returns></returns>
        public PortalKpiModel GetKpiData(string dateType, string branchNo, string opercode)
        {
            try
            {
                // 调试日志 - 输出请求日志
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData() { LogType = LogType.Debug, Message = string.Format("请求：{0}", "pr_rpt_mobile_kpi_sale_statistics") });
                }

                // The branch argument is replaced by GetBranchStr's result before it reaches the
                // procedure.
                branchNo = GetBranchStr(branchNo);
                PortalKpiModel data = new PortalKpiModel();
                // dateType is sent as the seldate parameter, and only the first row is used.
                var kpi = DB.QueryFirstOrDefault<KpiStatistics>("pr_rpt_mobile_kpi_sale_statistics", new { branchno = branchNo, opercode = opercode, seldate = dateType }, null, null, CommandType.StoredProcedure);
                // A period with no row leaves the model empty, as the monitor method does.
                if (kpi == null) return data;
                // The amount comes back as text and is split at the dot into an integer part and a
                // fraction part shown separately, e.g. "45.60" gives "45" and "60"; a value with no
                // dot, e.g. "128", gives "128" and "00", as in the monitor method.
                string[] avgPriceArr = kpi.AvgPrice.Split('.');
                data.K_CLeftAmt = avgPriceArr[0];
                data.K_CRightAmt = avgPriceArr.Length > 1 ? avgPriceArr[1] : "00";
                string[] amtArr = kpi.Amount.Split('.');
                data.K_LeftAmt = amtArr[0];
                data.K_RightAmt = amtArr.Length > 1 ? amtArr[1] : "00";
                // Head count and bill count are copied unchanged; only the three amounts are
                // split.
                data.K_Persons = kpi.persons;
                data.K_Sheets = kpi.SheetCount;
                string[] avgAmtArr = kpi.AvgAmount.Split('.');
                data.K_PLeftAmt = avgAmtArr[0];
                data.K_PRightAmt = avgAmtArr.Length > 1 ? avgAmtArr[1] : "00";
                return data;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetKpiData",
                    Message = "获取当前时间段内所有的Kpi数据有误"
                });
                // A failure part way through discards the partly filled model and returns a new
                // empty one.
                return new PortalKpiModel();
            }
        }

        /// <summary>
        /// 获取当前时间段内所有的会员数据
        /// </summary>
        /// <param name="branchNo">门店ID</param>
        /// <param name="opercode">操作员编码</param>
        /// <returns></returns>
        public PortalVipModel GetVipData(string dateType, string branchNo, string opercode)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                PortalVipModel data = new PortalVipModel();
                // Parameters are positional in the exec text, so their order (branch, operator,
                // date type) must match the procedure's signature.
                MemberStatistics vipResult = DB.QueryFirstOrDefault<MemberStatistics>("exec pr_rpt_mobile_member_query @p1,@p2,@p3", new { p1 = branchNo, p2 = opercode, p3 = dateType });
                // No row leaves the model empty, and an amount with no dot gets "00" as its
                // fraction part, as in the monitor method.
                if (vipResult == null) return data;
                data.V_Persons = vipResult.vipCount;                // 会员人数
                data.V_NPersons = vipResult.NewVipCount;            // 新增会员人数
                string[] vipamtArr = vipResult.VipAmount.Split('.');// 会员贡献
                data.V_LeftAmt = vipamtArr[0];                      // 会员贡献 整数部分
                data.V_RightAmt = vipamtArr.Length > 1 ? vipamtArr[1] : "00"; // 会员贡献 小数部分
                string[] newVipAmtArr = vipResult.NewVipAmount.Split('.');// 新增会员贡献
                data.V_NLeftAmt = newVipAmtArr[0];                       // 新增会员贡献 整数部分
                data.V_NRightAmt = newVipAmtArr.Length > 1 ? newVipAmtArr[1] : "00";   // 新增会员贡献 小数部分
                data.V_Rate = vipResult.VipRate.TryDecimal();     // 会员销售占比
                data.V_NRate = vipResult.NewVipRate.TryDecimal(); // 新增会员销售占比
                return data;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetVipData",
                    Message = "获取当前时间段内所有的会员数据有误"
                });
                return new PortalVipModel();
            }
        }

        /// <summary>
        /// 获取当前营业数据
        /// </summary>
        /// <param name="branchNo">门店ID</param>
        /// <returns></returns>
        public PortalMonitorModel GetMonitorData(string branchNo)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                PortalMonitorModel data = new PortalMonitorModel();
                // First of three independent single-row queries on the same branch string; each
                // fills its own section of the model.
                BusinessSituation situation = DB.QueryFirstOrDefault<BusinessSituation>("exec pr_rpt_mobile_sale_total @p1", new { p1 = branchNo });
                // A missing row leaves BusinessTime and all S_ fields at their defaults while the
                // later sections are still queried.
                if (situation != null)
                {
                    // Only the date is kept; the time of day is dropped.
                    data.BusinessTime = situation.BusinessTime.ToString("yyyy-MM-dd");
                    
                    data.S_TablesCount = situation.Tabcounts;
                    data.S_PlatformsCount = situation.Platforms;
                    data.S_Persons = situation.Persons;
                    var sitamtArr = situation.PayAmout.Split('.');// 实收在座金额
                    // Exactly one dot gives both parts, e.g. "356.80" gives "356" and "80".
                    if (sitamtArr.Length == 2)
                    {
                        data.S_LeftAmt = sitamtArr[0];                  // 实收在座金额 整数部分
                        data.S_RightAmt = sitamtArr[1];                 // 实收在座金额 小数部分
                    }
                    else if (sitamtArr.Length >= 1)
                    {
                        data.S_LeftAmt = sitamtArr[0];                  // 实收在座金额 整数部分
                        data.S_RightAmt = "00";                 // 实收在座金额 小数部分
                    }
                }

                // 营业收入
                OperatingIncome income = DB.QueryFirstOrDefault<OperatingIncome>("exec pr_rpt_mobile_sale_income @p1", new { p1 = branchNo });
                if (income != null)
                {
                    // A null income becomes 0 rather than leaving the field unset.
                    data.OperateIncome = income.OperateIncome ?? 0;         // 营业收入
                    data.P_Persons = income.Persons;             // 客流量
                    data.P_Sheets = income.Sheets;               // 翻台数
                    // Average per guest and average per sheet below follow the same two-way split
                    // as the seated amount.
                    var avgamtArr = income.AvgAmout.Split('.');  // 单客均消
                    if (avgamtArr.Length == 2)
                    {
                        data.P_LeftSingle = avgamtArr[0];               // 单客均消 整数部分
                        data.P_RightSingle = avgamtArr[1];              // 单客均消 小数部分
                    }
                    else if (avgamtArr.Length >= 1)
                    {
                        data.P_LeftSingle = avgamtArr[0];               // 单客均消 整数部分
                        data.P_RightSingle = "00";              // 单客均消 小数部分
                    }
                    var priceArr = income.AvgSheetPrice.Split('.');  // 地均消费
                    if (priceArr.Length == 2)
                    {
                        data.P_LeftPrice = priceArr[0];                 // 地均消费 整数部分
                        data.P_RightPrice = priceArr[1];                // 地均消费 小数部分
                    }
                    else if (priceArr.Length >= 1)
                    {
                        data.P_LeftPrice = priceArr[0];                 // 地均消费 整数部分
                        data.P_RightPrice = "00";                // 地均消费 小数部分
                    }
                }

                // 菜品数据
                var dishes = DB.QueryFirstOrDefault<BusinessDetails>("exec pr_rpt_mobile_sale_detail @p1", new { p1 = branchNo });
                // Dish figures are copied as counts without splitting; a missing row leaves the D_
                // fields at their defaults.
                if (dishes != null)
                {
                    data.D_Platforms = dishes.Platforms;            // 消费台位
                    data.D_Tables = dishes.Tabs;                    // 消费桌台
                    data.D_DisSheets = dishes.DisCount;
                    data.D_RetSheets = dishes.ReturnCount;          // 退菜数量
                    data.D_LeftSheets = dishes.DisSheetCount;       // 折扣品项数
                    data.D_Gift = dishes.GiftCount;                 // 赠送数量
                    data.D_DisPrice = dishes.DisLeftCount;          // 折扣金额
                }
                // The model may be only partly filled when some of the three procedures return no
                // row.
                return data;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetMonitorData",
                    Message = "获取当前营业数据有误"
                });
                // Any exception in one of the three queries loses the sections already filled and
                // yields an empty model.
                return new PortalMonitorModel();
            }
        }
    }
}
