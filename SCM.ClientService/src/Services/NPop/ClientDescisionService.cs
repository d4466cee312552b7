/*
 * Reads decision-report data for the client by calling stored procedures through Dapper on the
 * shared DB connection. Each public query turns an NPopCondition into procedure parameters, and
 * resolves the branch code through GetBranchesSlice so that "-1" stands for the merged list of
 * branches. The two profit queries return one page of rows and take the total count from an output
 * parameter after the result set has been read. The GetQueryResult helpers wrap a procedure call,
 * log any exception and return null in place of rows.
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
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.NPop.Descision;
using SCM.MiddleWare.ProvideServices.NPop;

namespace SCM.ClientService.Services.NPop
{
    public class ClientDescisionService : ServiceBase, IClientDescisionService
    {
        public override IList<SCM.MiddleWare.Models.ClientModel.BranchShortItem> GetFilterBranches()
        {
            // Branch filter options come from BasicBossDataBase.GetPopBranches for the current
            // OperatorCode, the same lookup ClientMonitorService and NPopClientCommonService use.
            return BasicBossDataBase.GetPopBranches(DB, OperatorCode);
        }
        #region 访问基础中间层

        /// <summary>
        /// 获取经营情况-大类数据
        /// </summary>
        /// <param name="condition"><see cref="NPopCondition"/></param>
        /// <returns>数据集合</returns>
        public IList<DescisionSaleModel> GetDesSaleData(NPopCondition condition)
        {
            // The anonymous object's property names become the procedure's parameter names, so
            // renaming a property changes the call; ai_op carries the sort option from
            // condition.OrderBy.
            return DB.Query<DescisionSaleModel>("pr_bossrpt_sale_analyze", new
            {
                as_branchlist = GetBranchesSlice(condition.BranchCode),
                adt_from = condition.StartTime,
                adt_to = condition.EndTime,
                ai_op= condition.OrderBy
            }, commandType: CommandType.StoredProcedure).ToList();

        }

        /// <summary>
        /// 经营损益-批零数据
        /// </summary>
        /// <param name="condition"><see cref="NPopCondition"/></param>
        /// <returns>数据集合</returns>
        public DescisionPurGrossModel GetPurBatchData(NPopCondition condition)
        {
            var parameters = new DynamicParameters();
            parameters.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            parameters.Add("@adt_from", condition.StartTime);
            parameters.Add("@adt_to", condition.EndTime);
            parameters.Add("@PerNum", condition.PageSize);
            parameters.Add("@PageNum", condition.PageIndex);
            // @totCnt is an Int32 output parameter whose value becomes Total, while the rows
            // returned are limited by @PerNum and @PageNum.
            parameters.Add("@totCnt", dbType: DbType.Int32, direction: ParameterDirection.Output);
            var result = DB.Query<DescisionPurGrossDetail>("pr_bossrpt_wm_profitamt", parameters,
              commandType: CommandType.StoredProcedure).ToList();
            // Dapper sets output parameters only after the reader has been consumed, so this read
            // must stay after the ToList above.
            var total = parameters.Get<int>("@totCnt");
            return new DescisionPurGrossModel() { Rows = result, Total = total };
        }

        /// <summary>
        /// 经营损益-统销数据
        /// </summary>
        /// <param name="condition"><see cref="NPopCondition"/></param>
        /// <returns>数据集合</returns>
        public DescisionPurGrossModel GetPurData(NPopCondition condition)
        {
            // Same paging and output-count flow as GetPurBatchData, run against
            // pr_bossrpt_pur_profitamt instead.
            var parameters = new DynamicParameters();
            parameters.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            parameters.Add("@adt_from", condition.StartTime);
            parameters.Add("@adt_to", condition.EndTime);
            parameters.Add("@PerNum", condition.PageSize);
            parameters.Add("@PageNum", condition.PageIndex);
            parameters.Add("@totCnt", dbType: DbType.Int32, direction: ParameterDirection.Output);
            var result = DB.Query<DescisionPurGrossDetail>("pr_bossrpt_pur_profitamt", parameters,
              commandType: CommandType.StoredProcedure).ToList();
            var total = parameters.Get<int>("@totCnt");
            return new DescisionPurGrossModel() { Rows = result, Total = total };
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
            // The count is discarded, so callers get only the rows, or null when there are no
            // parameters or the call fails.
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
            // total stays 0 on every path that does not reach a successful query with an output
            // parameter.
            total = 0;
            if (func == null)
            {
                throw new NotImplementedException("调用参数发生异常");
            }

            var parameters = func.Invoke();
            // A null or empty parameter array skips the database and returns null, not an empty
            // list.
            if (parameters == null || parameters.Length <= 0)
            {
                return null;
            }
            try
            {
                var datas = DB.Query<T>(procName, parameters, commandType: CommandType.StoredProcedure);
                if (datas != null)
                {
                    // Only the first output-direction parameter is read as the count; if there is
                    // none, total remains 0.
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
                // The exception is logged with the procedure name and not rethrown, so control
                // falls through to return null.
                var logData = new LogData()
                {
                    Error = ex,
                    LogType = LogType.ClientSqlDBExecuteFaled,
                    Message = string.Format("数据库查询数据异常,当前执行的存储过程名称：{0}", procName)
                };
                Logger.Add(logData);
            }
            return null;
        }
        private string GetBranchesSlice(string branchCode)
        {
            var branchStr = MergedBranchCodes;
            // "-1" selects every branch through MergedBranchCodes; any other value, including null
            // or empty, goes to the procedure unchanged.
            return branchCode == "-1" ? branchStr : branchCode;
        }
        #endregion
    }
}
