/*
 * Serves the boss-side business monitoring reports for one branch by running stored procedures
 * through Dapper on the inherited DB connection and shaping the rows into view models. The daily
 * statistics call runs five procedures and builds five titled sections in a fixed order. The desk,
 * discount, back-dish, gift and reduce-price calls each run one procedure, and all of those except
 * the desk query pass page index and size. Every method catches any exception, writes an error
 * entry to Logger under its own method name, and returns an empty or default-constructed result
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using SCM.Core.Log;
using SCM.MiddleWare.Models.GdDesk;
using SCM.MiddleWare.ProvideServices.Boss;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.ProvideServices;

namespace SCM.ClientService.Services.Boss
{
    /// <summary>
    /// 营业监控服务
    /// </summary>
    public class BusinessMonitoringService : ServiceBase, SCM.MiddleWare.ProvideServices.Boss.IBossClientBusinessMonitoringService, IProductBusiness
    {
        /// <summary>
        /// 获取营业监控筛选栏数据源
        /// </summary>
        /// <returns></returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            // Delegates to BasicBossDataBase, passing the shared DB connection and the current
            // OperatorCode.
            return BasicBossDataBase.GetCyBranches(DB, OperatorCode);
        }
        /// <summary>
        /// 获取当日营业统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public IList<ProjectStatisticsModel> GetBusinessStatisticsTheDayData(string branchNo)
        {
            // The order of the Add calls fixes the section order: business analysis, receivables,
            // virtual income, real income, member deposits. A failure in any query discards the
            // sections already built and yields an empty list.
            try
            {
                List<ProjectStatisticsModel> returnValue = new List<ProjectStatisticsModel>();
                // QueryFirstOrDefault returns null when the procedure yields no row. The property
                // reads below would then throw, and the catch would return an empty list.
                BusinessStatistics  businessModel = DB.QueryFirstOrDefault<BusinessStatistics>( "exec pr_rpt_mobile_today_sale_analysis @p1",
                new
                {
                    p1= branchNo
                });
                ProjectStatisticsModel model = new ProjectStatisticsModel();
                model.ProjectName = "营业分析";
                // This section has no overall total, because its items are counts, rates and
                // averages rather than amounts to add up.
                model.TotalAmount = null;
                List<StatisticsDetailModel> modelDetails = new List<StatisticsDetailModel>();
                // Maps six fields of the single summary row to labelled detail items in a fixed
                // display order.
                modelDetails.Add( new StatisticsDetailModel(){Name="开台数",Amount = businessModel.Platforms});
                modelDetails.Add(new StatisticsDetailModel() { Name = "开台率", Amount = businessModel.PlatformRate });
                modelDetails.Add(new StatisticsDetailModel() { Name = "总人数", Amount = businessModel.AllPersons });
                modelDetails.Add(new StatisticsDetailModel() { Name = "上座率", Amount = businessModel.TheravadaRate });
                modelDetails.Add(new StatisticsDetailModel() { Name = "客单价", Amount = businessModel.AvgPrice });
                modelDetails.Add(new StatisticsDetailModel() { Name = "人均消费", Amount = businessModel.AvgAmount });
                model.Details = modelDetails;
                returnValue.Add(model);
                model = new ProjectStatisticsModel();
                model.ProjectName = "应收统计";
                // Dapper buffers Query results by default, so data can be enumerated twice below:
                // once for the sum and once for the details.
                var data = DB.Query<TempStatistics>("exec pr_rpt_mobile_today_sale_receivable @p1",
                    new
                    {
                        p1 = branchNo
                    });
                // The receivable total is the sum of every row's Amount. With no rows it is 0 and
                // Details is an empty list.
                model.TotalAmount = data.Sum(s => s.Amount);
                var details = data.Select(s => new StatisticsDetailModel()
                {
                    Amount = s.Amount,
                    Name = s.Name
                }).ToList();
                model.Details = details;
                returnValue.Add(model);
                // One query supplies both the virtual and the real income sections. p2 is fixed at
                // 0, and the buffered rows are split by ch_incomeflag.
                var incomeRows = DB.Query<TempStatistics>("exec pr_rpt_mobile_today_sale_realamout @p1,@p2",
                    new
                    {
                        p1 = branchNo,
                        p2 = 0
                    });
                model = new ProjectStatisticsModel();
                model.ProjectName = "虚收统计";
                // Rows flagged "N" form the virtual income section. A row whose flag is neither
                // "N" nor "Y", or is null, lands in neither section.
                details = incomeRows.Where(s => s.ch_incomeflag == "N").Select(s => new StatisticsDetailModel()
                {
                    Amount = s.Amount,
                    Name = s.Name
                }).ToList();
                // Unlike the receivable section, this total is summed from the filtered details,
                // so it covers only the rows kept for this section.
                model.TotalAmount = details.Sum(s => s.Amount);
                model.Details = details;
                returnValue.Add(model);
                model = new ProjectStatisticsModel();
                model.ProjectName = "实收统计";
                // Rows flagged "Y" form the real income section. The comparison is case-sensitive,
                // so "y" would not match.
                details = incomeRows.Where(s => s.ch_incomeflag == "Y").Select(s => new StatisticsDetailModel()
                {
                    Amount = s.Amount,
                    Name = s.Name
                }).ToList();
                model.TotalAmount = details.Sum(s => s.Amount);
                model.Details = details;
                returnValue.Add(model);
                model = new ProjectStatisticsModel();
                model.ProjectName = "会员充值";
                // The deposit procedure also takes OperatorCode, bound by name to @opercode.
                IEnumerable<TempStatistics> deposits = DB.Query<TempStatistics>("exec pr_rpt_mobile_today_member_deposit @p1,@opercode",
                    new
                    {
                        p1 = branchNo,
                        opercode = OperatorCode
                    });
                model.TotalAmount = deposits.Sum(s => s.Amount);
                details = deposits.Select(s => new StatisticsDetailModel()
                {
                    Amount = s.Amount,
                    Name = s.Name
                }).ToList();
                model.Details = details;
                returnValue.Add(model);
                return returnValue;
            }
            catch (Exception ex)
            {
                // Logs the exception under this method's name and then returns an empty list, so
                // callers see no sections rather than an error.
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetBusinessStatisticsTheDayData",
                    Message = "当日营业统计有误"
                });
                return new List<ProjectStatisticsModel>();
            }
        }

        /// <summary>
        /// 获取台况查询数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<DeskStatusModel> GetDeskStatusQueryData(string branchNo)
        {
            try
            {
                // Returns the desk status rows as the procedure yields them, with no paging or
                // reshaping.
                return DB.Query<DeskStatusModel>("exec pr_rpt_mobile_table_query @p1",
                new
                {
                    p1 = branchNo
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetDeskStatusQueryData",
                    Message = "台况查询有误"
                });
                // On failure an empty list comes back, which looks the same as a branch with no
                // desks.
                return new List<DeskStatusModel>();
            }
        }

        /// <summary>
        /// 获取折扣查询数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DiscountQueryModel GetDiscountQueryData(string branchNo, int pageIndex, int pageSize)
        {
            try
            {
                // Arguments are positional in the exec text, so p1, p2 and p3 must stay in the
                // order branch, page index, page size.
                var list = DB.Query<DiscountDataModel>("exec pr_rpt_mobile_today_discount_query @p1,@p2,@p3",
                new
                {
                    p1 = branchNo,
                    p2 = pageIndex,
                    p3 = pageSize
                }).ToList();
                // Total is read from the Total column of the first row, so the procedure carries
                // the overall count on its rows. An empty page gives Total 0 and a new empty Rows
                // list.
                return new DiscountQueryModel()
                {
                    Total = (list.Count <= 0 ? 0 : list[0].Total),
                    Rows = (list.Count <= 0 ? new List<DiscountDataModel>() : list)
                };

            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetDiscountQueryData",
                    Message = "折扣查询有误"
                });
                // On error this returns a default-constructed model rather than the explicit 0 and
                // empty list built for an empty page.
                return new DiscountQueryModel();
            }
        }

        /// <summary>
        /// 获取退菜报表数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BackDishQueryModel GetBackDishReportData(string branchNo, int pageIndex, int pageSize)
        {
            try
            {
                // Uses the same paged pattern as the discount query, with the backdish procedure.
                var data = DB.Query<BackDishModel>("exec pr_rpt_mobile_today_backdish_query @p1,@p2,@p3",
                new
                {
                    p1 = branchNo,
                    p2 = pageIndex,
                    p3 = pageSize
                }).ToList();
                // The first row's Total gives the overall count, and an empty result yields 0 with
                // an empty list.
                return new BackDishQueryModel()
                {
                    Total = (data.Count <= 0 ? 0 : data[0].Total),
                    Rows = (data.Count <= 0 ? new List<BackDishModel>() : data)
                };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetBackDishReportData",
                    Message = "根据店铺编号分页查询退菜报表数据有误"
                });
                return new BackDishQueryModel();
            }
        }

        /// <summary>
        /// 根据店铺编号分页查询折让报表数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DiscountReportQueryModel GetDiscountReportData(string branchNo, int pageIndex, int pageSize)
        {
            try
            {
                // Uses the same paged pattern, with the dispercent procedure and
                // DiscountReportModel rows.
                var data = DB.Query<DiscountReportModel>("exec pr_rpt_mobile_today_dispercent_query @p1,@p2,@p3",
                new
                {
                    p1 = branchNo,
                    p2 = pageIndex,
                    p3 = pageSize
                }).ToList();
                // For example, a page of 3 rows each carrying Total 42 returns Total 42 and those
                // 3 rows.
                return new DiscountReportQueryModel()
                {
                    Total = (data.Count <= 0 ? 0 : data[0].Total),
                    Rows = (data.Count <= 0 ? new List<DiscountReportModel>() : data)
                };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetDiscountReportData",
                    Message = "根据店铺编号分页查询折让报表数据有误"
                });
                return new DiscountReportQueryModel();
            }
        }

        /// <summary>
        /// 根据店铺编号分页查询赠送查询数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BackDishQueryModel GetGiftQueryData(string branchNo, int pageIndex, int pageSize)
        {
            try
            {
                // Gift rows are read into BackDishModel and returned as a BackDishQueryModel, so
                // they share the back-dish report's shape.
                var data = DB.Query<BackDishModel>("exec pr_rpt_mobile_today_gift_query @p1,@p2,@p3",
                new
                {
                    p1 = branchNo,
                    p2 = pageIndex,
                    p3 = pageSize
                }).ToList();
                // Uses the same Total and Rows rule as the other paged reports: first row's Total,
                // or 0 and an empty list.
                return new BackDishQueryModel()
                {
                    Total = (data.Count <= 0 ? 0 : data[0].Total),
                    Rows = (data.Count <= 0 ? new List<BackDishModel>() : data)
                };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetGiftQueryData",
                    Message = "根据店铺编号分页查询赠送查询数据有误"
                });
                return new BackDishQueryModel();
            }
        }

        /// <summary>
        /// 根据店铺编号分页查询折价报表数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public ReducePriceReportModel GetReducePriceReportData(string branchNo, int pageIndex, int pageSize)
        {
            try
            {
                // Uses the same paged pattern, with the disprice procedure and ReducePriceModel
                // rows.
                var data = DB.Query<ReducePriceModel>("exec pr_rpt_mobile_today_disprice_query @p1,@p2,@p3",
                new
                {
                    p1 = branchNo,
                    p2 = pageIndex,
                    p3 = pageSize
                }).ToList();
                // The page's rows are returned whole, and Total comes from the first row when
                // there is one.
                return new ReducePriceReportModel()
                {
                    Total = (data.Count <= 0 ? 0 : data[0].Total),
                    Rows = (data.Count <= 0 ? new List<ReducePriceModel>() : data)
                };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetReducePriceReportData",
                    Message = "根据店铺编号分页查询折价报表数据有误"
                });
                return new ReducePriceReportModel();
            }
        }
    }
}
