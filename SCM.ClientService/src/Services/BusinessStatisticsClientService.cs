/*
 * Serves mobile business statistics reports for one branch code or a set of branches, each read
 * from a stored procedure. Every report method first settles the branch code, then runs its
 * procedure with two parameters: the branch code and a period string. The period string is the
 * dataType number alone, or, when dataType is 4, the number followed by beginDate and endDate,
 * separated by commas. The category, cashier and takeaway reports turn label/value rows into a
 * matching pie and bar model, while the popular, slow-sale and item-summary reports return their
 * rows as they are. Each method catches any exception, logs it under its own method name and
 * returns an empty result instead of throwing.
 */
using SCM.Core.Log;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.Boss.Kpi;
using SCM.MiddleWare.ProvideServices.Boss;
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;

namespace SCM.ClientService.Services
{
    /// <summary>
    /// Relies on members it does not declare here (DB, OperatorCode, MergedBranchCodes,
    /// GetBranchStr and Logger), all reached as inherited or outer members.
    /// </summary>
    public class BusinessStatisticsClientService : ServiceBase, IBossClientBusinessStatisticsService, SCM.MiddleWare.ProvideServices.IProductBusiness
    {
        /// <summary>
        /// 获取门店信息列表
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.IList<MiddleWare.Models.ClientModel.BranchShortItem> GetFilterBranches()
        {
            // Passes the shared connection and the current operator code straight to
            // GetCyBranches, so the branch list depends on who is logged in.
            return BasicBossDataBase.GetCyBranches(this.DB, this.OperatorCode);
        }

        /// <summary>
        /// 根据店铺编号和日期类型获取品类统计报表数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns></returns>
        public PieAndBarModel GetBusinessStatisticsData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // The try also covers branch resolution, so a failure there is logged and ends in the
            // empty model, the same as a query failure.
            try
            {
                // The value GetBranchStr returns replaces the caller's branchNo and is sent as @p1
                // without further change.
                branchNo = GetBranchStr(branchNo);
                var pModel = new PieModel();
                var bModel = new BarModel();
                // The category report comes back as label/value rows. Each row feeds both the pie
                // and the bar chart, so the two charts always show the same categories.
                // The result is materialised inside the try block, so errors raised while reading
                // rows are also caught and logged.
                var rows = DB.Query<TempPieAndBar>("exec pr_rpt_mobile_business_dishtype_statistics @p1,@p2",
                                new
                                {
                                    p1 = branchNo,
                                    p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                }).ToList();
                // With no rows, all four lists are set to new empty lists, so a period with no
                // sales gives empty charts rather than unset fields.
                if (rows.Count <= 0)
                {
                    pModel.LegendData = new List<string>();
                    pModel.SeriesData = new List<TempClass>();
                    bModel.SeriesData = new List<decimal>();
                    bModel.YAxisData = new List<string>();
                }
                else
                {
                    // Legend order follows row order, and labels that repeat are kept as separate
                    // entries rather than merged.
                    pModel.LegendData = rows.Select(t => t.LegendData).ToList();
                    var seriesList = new List<TempClass>() { };
                    foreach (var temp in rows)
                    {
                        // Each row becomes one name/value slice of the pie, in the same order as
                        // the legend.
                        var model = new TempClass();
                        model.name = temp.LegendData;
                        model.value = temp.SeriesData;
                        seriesList.Add(model);
                    }
                    pModel.SeriesData = seriesList;
                    bModel.SeriesData = rows.Select(t => t.SeriesData).ToList();
                    bModel.YAxisData = rows.Select(t => t.LegendData).ToList();
                }
                // Holds the same categories twice: pie holds name/value pairs and bar holds
                // separate value and label lists.
                var result = new PieAndBarModel();
                result.pie = pModel;
                result.bar = bModel;
                return result;
            }
            catch (Exception ex)
            {
                // The log entry carries the exception, the time and this method's name, which is
                // the only trace of the failure because the caller gets no exception.
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetBusinessStatisticsData",
                        Message = "根据店铺编号和日期类型获取品类统计报表数据有误"
                    });
                // On failure, pie and bar are never assigned here, unlike the no-rows path, where
                // both hold empty lists.
                return new PieAndBarModel();
            }
        }

        /// <summary>
        /// 根据店铺编号和日期类型获取畅销品项统计报表数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns></returns>
        public List<ItemStatisticsModel> GetPopularItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // Same shape as the other list reports; only the procedure name differs between them.
            try
            {
                branchNo = GetBranchStr(branchNo);
                // The period string is built the same way in every report: dataType 2 sends "2",
                // while dataType 4 with beginDate "b" and endDate "e" sends "4,b,e". The dates are
                // not checked here, so their format is whatever the caller passes.
                return DB.Query<ItemStatisticsModel>("exec pr_rpt_mobile_business_ishotdish_statistics @p1,@p2",
                                                        new
                                                        {
                                                            p1 = branchNo,
                                                            p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                                        }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetPopularItemStatisticsData",
                        Message = "根据店铺编号和日期类型获取畅销品项统计报表数据有误"
                    });
                // Failure returns an empty list, the same as a period with no rows, so callers
                // cannot tell the two apart from the result.
                return new List<ItemStatisticsModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号和日期类型获取滞销品项统计报表数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns></returns>
        public List<ItemStatisticsModel> GetSlowSaleItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // Same flow as the popular-item report, but it runs the slow-sale procedure.
            try
            {
                // Branch resolution goes through GetBranchStr, like every report except the
                // takeaway one.
                branchNo = GetBranchStr(branchNo);
                // The rows are copied into a list before returning, so errors raised while reading
                // them are still caught below.
                return DB.Query<ItemStatisticsModel>("exec pr_rpt_mobile_business_nothotdish_statistics @p1,@p2",
                                                        new
                                                        {
                                                            p1 = branchNo,
                                                            p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                                        }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetSlowSaleItemStatisticsData",
                        Message = "根据店铺编号和日期类型获取滞销品项统计报表数据有误"
                    });
                // An empty list here can mean either no rows or a logged error.
                return new List<ItemStatisticsModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号和日期类型获取收银统计报表数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns></returns>
        public PieAndBarModel GetCashStatisticsData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // Builds the cashier report by the same row-to-chart steps as the category report,
            // using the income procedure.
            try
            {
                branchNo = GetBranchStr(branchNo);
                var pModel = new PieModel();
                var bModel = new BarModel();
                // Each row supplies one label and one decimal value, used by both charts.
                var rows = DB.Query<TempPieAndBar>("exec pr_rpt_mobile_business_income_statistics @p1,@p2",
                                                    new
                                                    {
                                                        p1 = branchNo,
                                                        p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                                    }).ToList();
                // No rows gives four empty lists rather than an empty model, so the two charts
                // still have fields to bind to.
                if (rows.Count <= 0)
                {
                    pModel.LegendData = new List<string>();
                    pModel.SeriesData = new List<TempClass>();
                    bModel.SeriesData = new List<decimal>();
                    bModel.YAxisData = new List<string>();
                }
                else
                {
                    // Pie legend, pie slices and bar labels all come from the same rows in the
                    // same order, so position i refers to the same label in each.
                    pModel.LegendData = rows.Select(t => t.LegendData).ToList();
                    var seriesList = new List<TempClass>() { };
                    foreach (var temp in rows)
                    {
                        var model = new TempClass();
                        model.name = temp.LegendData;
                        model.value = temp.SeriesData;
                        seriesList.Add(model);
                    }
                    pModel.SeriesData = seriesList;
                    // Bar values and Y-axis labels stay index-aligned because both come from
                    // rows in the same order.
                    bModel.SeriesData = rows.Select(t => t.SeriesData).ToList();
                    bModel.YAxisData = rows.Select(t => t.LegendData).ToList();
                }
                var result = new PieAndBarModel();
                result.pie = pModel;
                result.bar = bModel;
                return result;
            }
            catch (Exception ex)
            {
                // Logged under this method's name so that cashier failures can be told apart from
                // other reports in the log.
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetCashStatisticsData",
                        Message = "根据店铺编号和日期类型获取收银统计报表数据有误"
                    });
                // Returns a model with pie and bar left unset, unlike the empty-row case.
                return new PieAndBarModel();
            }
        }

        /// <summary>
        /// 根据店铺编号和日期类型获取外卖统计报表数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns></returns>
        public PieAndBarModel GetTakeawayStatisticsData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // The inline branch resolution below runs inside the try, so a failure there is logged
            // like a query failure.
            try
            {
                // Unlike the other reports, this one resolves the branch inline. An empty branchNo
                // or "-1" becomes MergedBranchCodes, or "-1" when that is also empty. Any other
                // value is passed through unchanged.
                branchNo = string.IsNullOrEmpty(branchNo) || branchNo == "-1"
                    ? string.IsNullOrEmpty(this.MergedBranchCodes) ? "-1" : this.MergedBranchCodes
                    : branchNo;
                // From here on, the takeaway report follows the same chart-building steps as the
                // category and cashier reports.
                var pModel = new PieModel();
                var bModel = new BarModel();
                // Runs the takeout procedure, with @p1 set by the inline rule above rather than by
                // GetBranchStr.
                var rows = DB.Query<TempPieAndBar>("exec pr_rpt_mobile_business_takeout_statistics @p1,@p2",
                                                    new
                                                    {
                                                        p1 = branchNo,
                                                        p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                                    }).ToList();
                // No takeaway rows still yields empty lists for the legend, slices, bar values and
                // bar labels.
                if (rows.Count <= 0)
                {
                    pModel.LegendData = new List<string>();
                    pModel.SeriesData = new List<TempClass>();
                    bModel.SeriesData = new List<decimal>();
                    bModel.YAxisData = new List<string>();
                }
                else
                {
                    // One legend entry per row, in row order, matched by position to the slices
                    // and bars built next.
                    pModel.LegendData = rows.Select(t => t.LegendData).ToList();
                    var seriesList = new List<TempClass>() { };
                    foreach (var temp in rows)
                    {
                        var model = new TempClass();
                        model.name = temp.LegendData;
                        model.value = temp.SeriesData;
                        seriesList.Add(model);
                    }
                    pModel.SeriesData = seriesList;
                    bModel.SeriesData = rows.Select(t => t.SeriesData).ToList();
                    bModel.YAxisData = rows.Select(t => t.LegendData).ToList();
                }
                var result = new PieAndBarModel();
                result.pie = pModel;
                result.bar = bModel;
                return result;
            }
            catch (Exception ex)
            {
                // The log entry records this method's name and the exception, and the caller
                // receives no error.
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetTakeawayStatisticsData",
                        Message = "根据店铺编号和日期类型获取外卖统计报表数据有误"
                    });
                // Failure yields a fresh model without chart data, as in the other chart reports.
                return new PieAndBarModel();
            }
        }

        /// <summary>
        /// 获取品项销售汇总数据
        /// </summary>
        /// <param name="dataType">日期类型，0为今日，1为昨日，2为本周，3为本月，4为指定周期</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">查询周期的开始时间</param>
        /// <param name="endDate">查询周期的结束时间</param>
        /// <returns>品项销售汇总数据</returns>
        public List<ItemStatisticsModel> GetItemSaleSummaryData(int dataType, string branchNo, string beginDate, string endDate)
        {
            // Returns per-item sales rows for the period, mapped straight to ItemStatisticsModel.
            try
            {
                // The branch is resolved through GetBranchStr before the summary procedure runs.
                branchNo = GetBranchStr(branchNo);
                // Uses the same two parameters as the other reports. Only the dish-statistics
                // procedure decides which items and fields come back.
                return DB.Query<ItemStatisticsModel>("exec pr_rpt_mobile_business_dish_statistics @p1,@p2",
                                                        new
                                                        {
                                                            p1 = branchNo,
                                                            p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                                                        }).ToList();
            }
            catch (Exception ex)
            {
                // The log message names the item-summary report, so failures here can be found
                // apart from the popular and slow-sale lists.
                Logger.Add(
                    new LogData
                    {
                        LogType = LogType.Error,
                        Error = ex,
                        RecordTime = DateTime.Now,
                        MethodName = "GetItemSaleSummaryData",
                        Message = "根据店铺编号和日期类型获取品项销售汇总报表数据有误"
                    });
                // As in the other list reports, failure and an empty period both return an empty
                // list.
                return new List<ItemStatisticsModel>();
            }
        }
    }
}
