/*
 * Builds KPI chart data by running stored procedures through Dapper on the inherited DB
 * connection, after passing the branch argument through GetBranchStr. The trend methods turn
 * LineAnalysis rows into an x-axis label list plus three decimal series. They give one point per
 * row, or, for dataType 4 (custom range), at most seven date-range buckets. The ratio methods
 * label three consecutive months and map the query columns to series in reverse order. Every
 * method catches any exception, logs it through Logger, and returns an empty model instead of
 * throwing.
 */
using SCM.Core.Log;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare.ProvideServices.Boss;
using SCM.MiddleWare.Models.Boss;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.ClientService.Services
{
    /// <summary>
    /// 老板管家KPI客户端服务实现类
    /// </summary>
    public class KpiClientService: ServiceBase,IBossClientKpiService,IProductBusiness
    {
        /// <summary>
        /// 获取登录用户权限内的店铺列表信息
        /// </summary>
        /// <returns></returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            // Passes the connection and the current operator code to BasicBossDataBase, which
            // decides which branches this operator may see.
            return BasicBossDataBase.GetCyBranches(DB, OperatorCode);
        }

        /// <summary>
        /// 根据店铺和日期类型获取营收趋势分析报表数据
        /// </summary>
        /// <param name="dataType">报表类型</param>
        /// <param name="branchNo">店铺编号</param>
        /// <param name="beginDate">操作的开始日期,为空时搜索昨日数据</param>
        /// <param name="endDate">操作的截止日期,为空时搜索昨日数据</param>
        /// <returns>返回营收趋势分析报表数据</returns>
        public KpiLineModel GetRevenueAnalysisData(int dataType, string branchNo,string beginDate,string endDate)
        {
            try
            {
                // The caller's branch value is rewritten by GetBranchStr before it reaches the
                // procedure; the procedure receives the rewritten string.
                branchNo = GetBranchStr(branchNo);
                KpiLineModel model = new KpiLineModel();
                List<string> lstXAxis = new List<string>();
                List<decimal> lstSeriesData1 = new List<decimal>();
                List<decimal> lstSeriesData2 = new List<decimal>();
                List<decimal> lstSeriesData3 = new List<decimal>();
                // The second parameter packs the request into one string. For dataType 4 it is
                // "4," then beginDate, a comma and endDate, passed as given without validation.
                // For any other type it is just the number, and the dates are ignored.
                List<LineAnalysis> datas = DB.Query<LineAnalysis>("exec pr_rpt_mobile_kpi_revenue_analysis @p1,@p2"
                    , new
                    {
                        p1 = branchNo,
                        p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                    }).ToList();
                //针对自定义区间区域
                if (dataType == 4)
                {
                    // Quotient and remainder are used only to compute the bucket size when there
                    // are more than seven rows.
                    int quotient = datas.Count / 7;
                    int remainder = datas.Count % 7;
                    // With seven rows or fewer, each row becomes its own point labelled by its
                    // date as MM-dd; zero rows give four empty lists.
                    if (datas.Count <= 7)
                    {
                        foreach (var item in datas)
                        {
                            lstXAxis.Add(item.SeriesData0.ToString("MM-dd"));
                            lstSeriesData1.Add(item.SeriesData1 ?? 0);
                            lstSeriesData2.Add(item.SeriesData2 ?? 0);
                            lstSeriesData3.Add(item.SeriesData3 ?? 0);
                        }
                    }
                    else
                    {
                        // The bucket size is the ceiling of Count/7, e.g. 20 rows gives quotient
                        // 2, remainder 6, so size 3; 21 rows gives exactly 3.
                        var groupSize = 0;
                        if (remainder != 0)
                        {
                            groupSize = quotient + 1;
                        }
                        else
                        {
                            groupSize = quotient;
                        }
                        // Because the size is rounded up, the rows can run out before seven
                        // buckets. With 8 rows the size is 2, giving buckets of 2, 2, 2 and 2, and
                        // the loop stops at i = 4 with only four points. With 20 rows and size 3
                        // there are six buckets of 3 and a last one of 2.
                        for (int i = 0; i < 7; i++)
                        {
                            var data = datas.Skip(i * groupSize).Take(groupSize).ToList();
                            if (data.Count == 0)
                            {
                                // An empty slice means Skip has passed the end of the rows, so no
                                // later bucket can hold data either.
                                break;
                            }
                            // The label is the first and last date of the bucket joined by "~". It
                            // relies on the procedure returning rows in date order, and
                            // FirstOrDefault cannot return null here because the slice is
                            // non-empty.
                            var start = data.FirstOrDefault().SeriesData0.ToString("MM-dd");
                            var end = data.LastOrDefault().SeriesData0.ToString("MM-dd");
                            lstXAxis.Add(start + "~" + end);
                            // Each bucket's value is the sum of its rows, with null values counted
                            // as 0.
                            lstSeriesData1.Add(data.Sum(t => t.SeriesData1 ?? 0));
                            lstSeriesData2.Add(data.Sum(t => t.SeriesData2 ?? 0));
                            lstSeriesData3.Add(data.Sum(t => t.SeriesData3 ?? 0));
                        }
                    }
                }
                else
                {
                    //循环添加返回值
                    for (int i = 0; i < datas.Count; i++)
                    {
                        // For non-custom types the labels are 1-based row positions, not dates, so
                        // the axis order is whatever order the procedure returns.
                        lstXAxis.Add((i + 1).ToString());
                        lstSeriesData1.Add(datas[i].SeriesData1 ?? 0);
                        lstSeriesData2.Add(datas[i].SeriesData2 ?? 0);
                        lstSeriesData3.Add(datas[i].SeriesData3 ?? 0);
                    }
                }
                // All four lists are filled in the same loop, so they always have equal length.
                model.SeriesData0 = lstXAxis;
                model.SeriesData1 = lstSeriesData1;
                model.SeriesData2 = lstSeriesData2;
                model.SeriesData3 = lstSeriesData3;
                return model;
            }
            catch (Exception e)
            {
                // Any failure, whether from the database or the grouping, is logged with this
                // method's name, and the caller gets an empty model that looks like "no data".
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = e,
                    RecordTime = DateTime.Now,
                    MethodName = "GetRevenueAnalysisData",
                    Message = "根据店铺编号和日期类型获取营收趋势分析报表数据有误"
                });
                return new KpiLineModel();
            }
        }

        /// <summary>
        /// 根据店铺和日期类型获取客单趋势分析报表数据
        /// </summary>
        /// <param name="dataType">报表类型</param>
        /// <param name="branchNo">店铺编号</param>
        /// <param name="beginDate">操作的开始日期,为空时搜索昨日数据</param>
        /// <param name="endDate">操作的截止日期,为空时搜索昨日数据</param>
        /// <returns>返回客单趋势分析报表数据</returns>
        public KpiLineModel GetCustomerTrendAnalysisData(int dataType, string branchNo,string beginDate,string endDate)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                KpiLineModel model = new KpiLineModel();
                List<string> lstXAxis = new List<string>();
                List<decimal> lstSeriesData1 = new List<decimal>();
                List<decimal> lstSeriesData2 = new List<decimal>();
                List<decimal> lstSeriesData3 = new List<decimal>();
                // Uses the same packing and bucketing as GetRevenueAnalysisData with the
                // order-count procedure. The two methods are copies, so a change to the grouping
                // must be made in both.
                List<LineAnalysis> datas = DB.Query<LineAnalysis>("exec pr_rpt_mobile_kpi_ordercount_analysis @p1,@p2"
                    , new
                    {
                        p1 = branchNo,
                        p2 = dataType == 4 ? dataType + "," + beginDate + "," + endDate : dataType.ToString()
                    }).ToList();
                //针对自定义区间区域
                if (dataType == 4)
                {
                    int quotient = datas.Count / 7;
                    int remainder = datas.Count % 7;
                    if (datas.Count <= 7)
                    {
                        foreach (var item in datas)
                        {
                            lstXAxis.Add(item.SeriesData0.ToString("MM-dd"));
                            lstSeriesData1.Add(item.SeriesData1 ?? 0);
                            lstSeriesData2.Add(item.SeriesData2 ?? 0);
                            lstSeriesData3.Add(item.SeriesData3 ?? 0);
                        }
                    }
                    else 
                    {
                        // Ceiling of Count/7, as in the revenue method, e.g. 9 rows gives size 2
                        // and five buckets (2, 2, 2, 2, 1).
                        var groupSize = 0;
                        if (remainder != 0)
                        {
                            groupSize = quotient + 1;
                        }
                        else
                        {
                            groupSize = quotient;
                        }
                        for (int i = 0; i < 7; i++)
                        {
                            var data = datas.Skip(i * groupSize).Take(groupSize).ToList();
                            if (data.Count == 0)
                            {
                                break;
                            }
                            var start = data.FirstOrDefault().SeriesData0.ToString("MM-dd");
                            var end = data.LastOrDefault().SeriesData0.ToString("MM-dd");
                            lstXAxis.Add(start + "~" + end);
                            lstSeriesData1.Add(data.Sum(t => t.SeriesData1 ?? 0));
                            lstSeriesData2.Add(data.Sum(t => t.SeriesData2 ?? 0));
                            lstSeriesData3.Add(data.Sum(t => t.SeriesData3 ?? 0));
                        }
                    }
                }
                else
                {
                    //循环添加返回值
                    for (int i = 0; i < datas.Count; i++)
                    {
                        // Position labels starting at 1, in the procedure's row order.
                        lstXAxis.Add((i + 1).ToString());
                        lstSeriesData1.Add(datas[i].SeriesData1 ?? 0);
                        lstSeriesData2.Add(datas[i].SeriesData2 ?? 0);
                        lstSeriesData3.Add(datas[i].SeriesData3 ?? 0);
                    }
                }
                model.SeriesData0 = lstXAxis;
                model.SeriesData1 = lstSeriesData1;
                model.SeriesData2 = lstSeriesData2;
                model.SeriesData3 = lstSeriesData3;
                return model;
            }
            catch (Exception e)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = e,
                    RecordTime = DateTime.Now,
                    MethodName = "GetCustomerTrendAnalysisData",
                    Message = "根据店铺编号和日期类型获取客单趋势分析报表数据有误"
                });
                return new KpiLineModel();
            }
        }

        /// <summary>
        /// 根据店铺和日期类型获取上座趋势分析报表数据
        /// </summary>
        /// <param name="dataType">报表类型</param>
        /// <param name="branchNo">店铺编号</param>
        /// <returns>返回上座趋势分析报表数据</returns>
        public KpiLineModel GetSeatTrendAnalysisData(int dataType, string branchNo)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                KpiLineModel model = new KpiLineModel();
                // This procedure yields a single decimal column. dataType is sent as an integer
                // with no custom-range form, and only SeriesData1 is filled; the axis and the
                // other series keep the model's defaults.
                List<decimal> lstSeriesData1 = DB.Query<decimal>("exec pr_rpt_mobile_kpi_theravadarate_analysis @p1,@p2"
                    , new
                    {
                        p1 = branchNo,
                        p2 = dataType
                    }).ToList();
                model.SeriesData1 = lstSeriesData1;
                return model;
            }
            catch (Exception e)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = e,
                    RecordTime = DateTime.Now,
                    MethodName = "GetSeatTrendAnalysisData",
                    Message = "根据店铺编号和日期类型获取上座趋势分析报表数据有误"
                });
                return new KpiLineModel();
            }
        }

        /// <summary>
        ///根据店铺和指定日期获取营收环比分析报表数据
        /// </summary>
        /// <param name="branchNo">店铺编号</param>
        /// <param name="dt">指定日期的上一个月、上两个月、当月</param>
        /// <returns>返回营收环比分析报表数据</returns>
        public RatioAnalysisModel GetRevenueRatioData(string branchNo,DateTime dt)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                // The procedure receives the chosen date itself; the three-month window is derived
                // from it for labels only.
                List<RatioAnalysisQueryDto> datas = DB.Query<RatioAnalysisQueryDto>("exec pr_rpt_mobile_kpi_revenue_annular_analysis @p1,@p2"
                    , new
                    {
                        p1 = branchNo,
                        p2 = dt
                    }).ToList();
                RatioAnalysisModel model = new RatioAnalysisModel();
                List<string> lstNames = new List<string>();
                // The legend runs oldest first: two months before dt, one month before, then dt's
                // own month, each as yyyy-MM. The day of dt does not appear in the labels.
                model.SeriesName1 = dt.AddMonths(-2).ToString("yyyy-MM");
                lstNames.Add(model.SeriesName1);
                model.SeriesName2 = dt.AddMonths(-1).ToString("yyyy-MM");
                lstNames.Add(model.SeriesName2);
                model.SeriesName3 = dt.ToString("yyyy-MM");
                lstNames.Add(model.SeriesName3);
                model.LegendData = lstNames;
                // The columns are mapped in reverse: model SeriesData1, paired with SeriesName1
                // (the oldest month), takes the query's SeriesData3, and model SeriesData3 takes
                // SeriesData1.
                model.SeriesData1 = datas.Select(s => s.SeriesData3).ToList();
                model.SeriesData2 = datas.Select(s => s.SeriesData2).ToList();
                model.SeriesData3 = datas.Select(s => s.SeriesData1).ToList();
                List<int> x = new List<int>();
                // The x axis is 1..Count, e.g. 31 rows give 1 to 31; no rows give an empty axis.
                for (int i = 1; i < (datas.Count + 1); i++)
                {
                    x.Add(i);
                }
                model.xAxisData = x;
                return model;
            }
            catch (Exception e)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = e,
                    RecordTime = DateTime.Now,
                    MethodName = "GetRevenueRatioData",
                    Message = "根据店铺编号和指定日期获取营收环比分析报表数据有误"
                });
                return new RatioAnalysisModel();
            }
        }

        /// <summary>
        ///根据店铺和指定日期获取客单环比分析报表数据
        /// </summary>
        /// <param name="branchNo">店铺编号</param>
        /// <param name="dt">指定日期的上一个月、上两个月、当月</param>
        /// <returns>返回客单环比分析报表数据</returns>
        public RatioAnalysisModel GetCustomerAnalysisData(string branchNo, DateTime dt)
        {
            try
            {
                branchNo = GetBranchStr(branchNo);
                // Same shape and reverse column mapping as GetRevenueRatioData, but against the
                // order-count procedure.
                List<RatioAnalysisQueryDto> datas = DB.Query<RatioAnalysisQueryDto>("exec pr_rpt_mobile_kpi_ordercount_annular_analysis @p1,@p2"
                    , new
                    {
                        p1 = branchNo,
                        p2 = dt
                    }).ToList();
                RatioAnalysisModel model = new RatioAnalysisModel();
                List<string> lstNames = new List<string>();
                // Legend labels are built from dt exactly as in the revenue ratio method.
                model.SeriesName1 = dt.AddMonths(-2).ToString("yyyy-MM");
                lstNames.Add(model.SeriesName1);
                model.SeriesName2 = dt.AddMonths(-1).ToString("yyyy-MM");
                lstNames.Add(model.SeriesName2);
                model.SeriesName3 = dt.ToString("yyyy-MM");
                lstNames.Add(model.SeriesName3);
                model.LegendData = lstNames;
                model.SeriesData1 = datas.Select(s => s.SeriesData3).ToList();
                model.SeriesData2 = datas.Select(s => s.SeriesData2).ToList();
                model.SeriesData3 = datas.Select(s => s.SeriesData1).ToList();
                List<int> x = new List<int>();
                // One x value per returned row, starting at 1.
                for (int i = 1; i < (datas.Count + 1); i++)
                {
                    x.Add(i);
                }
                model.xAxisData = x;
                return model;
            }
            catch (Exception e)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = e,
                    RecordTime = DateTime.Now,
                    MethodName = "GetCustomerAnalysisData",
                    Message = "根据店铺编号和指定日期获取客单环比分析报表数据有误"
                });
                return new RatioAnalysisModel();
            }
        }
    }
}
