/*
 * Opens database connections for a shop and reads branch lists through stored procedures.
 * GetConnectionDb turns either a raw connection string or a shop's product code into a connection
 * through the container's "DataBase" helper. The two list methods take that connection, call a
 * stored procedure for the operator, and map each row into a BranchShortItem. Both list methods
 * return an empty list, never null or an exception.
 */
using Dapper;
using SCM.Core.Log;
using SCM.MiddleWare;
using SCM.MiddleWare.Models.ClientModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SCM.ClientService
{
    /// <summary>
    /// 基础数据库
    /// </summary>
    public static class BasicBossDataBase
    {
        /// <summary>
        /// 获取指定店铺的数据库连接
        /// </summary>
        /// <param name="arg">数据库连接字符串或账套编码</param>
        /// <param name="isConnectionStr">第一参数，是否数据库连接字符串</param>
        /// <returns></returns>
        public static IDbConnection GetConnectionDb(string arg, bool isConnectionStr = true)
        {
            // dbHelper stays null when the product code matches no shop or the container result is
            // not an IDatabaseHelper, and the method then returns null instead of throwing.
            IDatabaseHelper dbHelper = null;
            if (isConnectionStr)
                dbHelper = EvmeTorContext.Current.Container.Get("DataBase", new Dictionary<string, object>
                {
                    {"conn",arg}
                }) as IDatabaseHelper;
            else//账套编码
            {
                string connection = string.Empty;
                // Product codes are compared ignoring case with the invariant culture, so "ab01"
                // finds a shop stored as "AB01"; only the first match is used.
                var shop = BossContext.Current.Shops.FirstOrDefault(c => c.ProductCode.Equals(arg, StringComparison.InvariantCultureIgnoreCase));
                if (shop != null)
                {
                    connection = shop.Connection;
                    // This is the same container lookup as the connection-string branch, fed with
                    // the shop's stored connection instead of the argument.
                    dbHelper = EvmeTorContext.Current.Container.Get("DataBase", new Dictionary<string, object>
                    {
                        {"conn",connection}
                    }) as IDatabaseHelper;
                }
            }
            if (dbHelper == null)
                return null;
            // The caller gets the helper's Db connection and is left to open it; DbValueClient,
            // for one, opens it itself.
            return dbHelper.Db;
        }

        /// <summary>
        /// 获取场院门店列表
        /// </summary>
        /// <param name="db">基础管理连接</param>
        /// <param name="operCode">操作员</param>
        /// <returns></returns>
        public static IList<BranchShortItem> GetCyBranches(IDbConnection db, string operCode)
        {
            // A null connection, such as GetConnectionDb returns for an unknown product code,
            // yields an empty list without running a query.
            if (db == null)
                return new List<BranchShortItem>();
            try
            {
                // p_branch_property is fixed at 1 for this list. Rows come back as dynamic, so the
                // column names read below are bound at run time and must match the procedure's
                // result set.
                var obs = db.Query<dynamic>("pr_rpt_mobile_get_operator_login_branch", new { p_operator_no = operCode, p_branch_property = 1 }, commandType: CommandType.StoredProcedure).ToList();
                if (obs.Count > 0)
                {
                    var branches = new List<BranchShortItem>();
                    // Each row becomes one item, in the order the procedure returns them.
                    obs.ForEach(r =>
                     {
                         branches.Add(new BranchShortItem
                         {
                             BranchCode = r.branch_no,
                             BranchName = r.branch_name,
                             AreaName = r.areaname,
                             AreaNo = r.areano
                         });
                     });
                    return branches;
                }
                return new List<BranchShortItem>();
            }
            catch (Exception e)
            {
                // Errors are logged and then swallowed, so callers cannot tell a failed query from
                // an operator with no branches.
                Logger.Add(new LogData() { Error = e, LogType = LogType.Error });
                return new List<BranchShortItem>();
            }
        }

        /// <summary>
        /// 获取经营主体列表
        /// </summary>
        /// <param name="db">基础管理连接</param>
        /// <param name="operCode">操作员</param>
        /// <returns></returns>
        public static IList<BranchShortItem> GetPopBranches(IDbConnection db, string operCode)
        {
            if (db == null)
                return new List<BranchShortItem>();
            try
            {
                // Only the operator code is passed here, and only BranchCode and BranchName are
                // read, so AreaName and AreaNo stay unset on these items.
                var obs = db.Query<dynamic>("pr_bossrpt_branchinfo", new { p_operator_code = operCode }, commandType: CommandType.StoredProcedure).ToList();
                if (obs.Count > 0)
                {
                    var branches = new List<BranchShortItem>();
                    obs.ForEach(r =>
                    {
                        branches.Add(new BranchShortItem
                        {
                            BranchCode = r.BranchCode,
                            BranchName = r.BranchName,
                        });
                    });
                    return branches;
                }
                return new List<BranchShortItem>();
            }
            catch (Exception e)
            {
                // As in GetCyBranches, a failure is logged and becomes an empty list.
                Logger.Add(new LogData() { Error = e, LogType = LogType.Error });
                return new List<BranchShortItem>();
            }
        }
    }
}
