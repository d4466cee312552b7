/*
 * Builds the sales-monitoring view for the client from two stored procedures run through Dapper.
 * GetMonitorData reads a summary row for the chosen branches and date range, then reads hourly
 * amounts for the same branches. GetChartData folds those hours into six four-hour chart buckets,
 * which are attached to the summary. Branch selection goes through GetBranchesSlice, where "-1"
 * means the merged list of branches. GetBranches offers the non-center branches, and the
 * GetQueryResult helpers wrap a procedure call that logs failures and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using SCM.Core;
using SCM.Core.Log;
using SCM.MiddleWare.Models.ClientModel.Descision;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.NPop.Descision;
using SCM.MiddleWare.ProvideServices.NPop;

namespace SCM.ClientService.Services.NPop
{
    public class ClientMonitorService : ServiceBase, IClientMonitorService
    {
        public override IList<SCM.MiddleWare.Models.ClientModel.BranchShortItem> GetFilterBranches()
        {
            // Filter options come from the same POP branch lookup for the current OperatorCode as
            // in ClientDescisionService.
            return BasicBossDataBase.GetPopBranches(DB, OperatorCode);
        }
        #region 访问基础中间层
        public IList<SCM.MiddleWare.Models.ClientModel.BranchShortItem> GetBranches()
        {
            // Only branches with IsCenter false are offered.
            return Branches.Where(b=>!b.IsCenter).ToList();
        }
        /// <summary>
        /// 获取监控数据
        /// </summary>
        /// <param name="condition"><see cref="NPopCondition"/></param>
        /// <returns>数据集合</returns>
        public MonitorBusinessDataModel GetMonitorData(NPopCondition condition)
        {
            // The summary procedure receives the branch list and the date range, while the hourly
            // chart procedure below gets the branch list alone.
            var parameters = new DynamicParameters();
            parameters.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            parameters.Add("@adt_from", condition.StartTime);
            parameters.Add("@adt_to", condition.EndTime);
            var summaryRows = DB.Query<MonitorBusinessDataModel>("pr_bossrpt_saleMonitor", parameters,
                commandType: CommandType.StoredProcedure).ToList();
            var hourlyRows = DB.Query<MonitorTimeDetail>("pr_bossrpt_salechart", new
            {
                as_branchlist = GetBranchesSlice(condition.BranchCode)
            }, commandType: CommandType.StoredProcedure).ToList();
            // Only the first summary row is used; with no rows the method returns null and the
            // hourly data is dropped.
            if (summaryRows != null && summaryRows.Count > 0)
            {
                var first = summaryRows.First();
                // DiffRate is multiplied by 100, so a stored 0.125 is returned as 12.5.
                first.DiffRate = first.DiffRate * 100;
                first.ChartData = GetChartData(hourlyRows);
                return first;
            }
            return null;
        }

        /// <summary>
        /// Groups 24 hours into six buckets of four hours, each labelled from its first hour, so
        /// the first is "00:00~04:00" and the last is "20:00~24:00".
        /// </summary>
        private IList<MonitorTimeDetail> GetChartData(IList<MonitorTimeDetail> sourceData)
        {
            IList<MonitorTimeDetail> resultData = new List<MonitorTimeDetail>();
            // The header has no increment because the inner loop advances i four times per bucket,
            // leaving it at 4, 8 and so on up to 24.
            for (int i = 0; i < 24; )
            {
                var detail = new MonitorTimeDetail()
                {
                    Btime = i.ToString("00") + ":00",
                    RetailAmt = 0.0
                };
                // The label is finished before the inner loop changes i, so i + 4 is the end hour
                // of this bucket.
                detail.Btime += "~" + (i + 4).ToString("00") + ":00";
                for (int j = 0; j < 4; j++)
                {
                    var paddedHour = i.ToString("00");
                    // Source hours may be zero-padded or not, so both "05" and "5" match hour 5.
                    // Only the first matching row for an hour is added, and hours with no row add
                    // nothing; for example, rows for hour 0 with 10.0 and hour 3 with 2.5 give
                    // 12.5 for the first bucket.
                    var first = sourceData.FirstOrDefault(w => w.Btime == paddedHour ||w.Btime== i.ToString());
                    if (first != null)
                    {
                        detail.RetailAmt += first.RetailAmt;
                    }
                    i++;
                }
                resultData.Add(detail);
            }
            return resultData;

        }
        #endregion
        #region 工具

        /// <summary>
        /// 返回储存过程结果查询结果,如果调用异常则返回null
        /// </summary>
        /// <typeparam name="T">泛型集合类型</typeparam>
        /// <param name="procName">储存过程名称</param>
        /// <param name="func">调用储存过程封装参数</param>
        /// <returns></returns>
        private IList<T> GetQueryResult<T>(string procName, Func<DbParameter[]> func) where T : class
        {
            int total;
            return GetQueryResult<T>(procName, func, out total);
        }

        /// <summary>
        /// 返回储存过程结果查询结果,如果调用异常则返回null
        /// </summary>
        /// <typeparam name="T">泛型集合类型</typeparam>
        /// <param name="procName">储存过程名称</param>
        /// <param name="total">预期的结果</param>
        /// <param name="func">调用储存过程封装参数</param>
        /// <returns></returns>
        private IList<T> GetQueryResult<T>(string procName, Func<DbParameter[]> func, out int total) where T : class
        {
            // total remains 0 unless a query succeeds and an output parameter is present.
            total = 0;
            if (func == null)
            {
                throw new NotImplementedException("调用参数发生异常");
            }

            var parameters = func.Invoke();
            // An empty or null parameter array returns null without touching the database.
            if (parameters == null || parameters.Length <= 0)
            {
                return null;
            }
            try
            {
                var datas = DB.Query<T>(procName, parameters, commandType: CommandType.StoredProcedure);
                if (datas != null)
                {
                    // The first output-direction parameter, if any, supplies the count.
                    var output = parameters.FirstOrDefault(f => f.Direction == ParameterDirection.Output);
                    if (output != null)
                    {
                        total = (int)output.Value.TryConvert(typeof(int), true);
                    }
                    return datas.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under ClientSqlDBExecuteFaled without the procedure name and
                // are not rethrown; the method then returns null.
                var logData = new LogData()
                {
                    Error = ex,
                    LogType = LogType.ClientSqlDBExecuteFaled,
                    Message = "数据库查询数据异常"
                };
                Logger.Add(logData);
            }
            return null;
        }
        private string GetBranchesSlice(string branchCode)
        {
            var branchStr = MergedBranchCodes;
            // "-1" expands to MergedBranchCodes; any other code is passed through unchanged.
            return branchCode == "-1" ? branchStr : branchCode;
        }
        #endregion
    }
}
