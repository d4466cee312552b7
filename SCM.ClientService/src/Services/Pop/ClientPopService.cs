/*
 * Serves report and branch data to the client from two stored procedures, called through Dapper
 * with CommandType.StoredProcedure. Null string parameters are replaced by empty strings.
 * GetReportData turns the request's time strings into dates before querying the report procedure,
 * and GetBranchData forwards operation type and branch to the branch procedure. The two DataRow
 * converters map loosely shaped rows onto the same model types by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using SCM.MiddleWare.Models.Pop;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare.ProvideServices.Pop;
using SCM.Core.Utility;
using Dapper;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.ClientService.Services.Pop
{
    public class ClientPopService : ServiceBase, IClientPopService, IProductBusiness
    {
        /// <summary>
        /// 获取登录用户权限内的店铺列表信息
        /// </summary>
        /// <returns></returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            // Returns an empty list, so this service exposes no branch filter of its own.
            return new List<BranchShortItem>();
        }

        #region 报表类型1，汇总报表

        /// <summary>
        /// 获取报表数据
        /// </summary>
        public IList<base_boss_report> GetReportData(BossReportRequest req)
        {
            // Each bound is parsed from the request string with DateTime.Now supplied as the
            // default value, so both bounds can end up as the current time.
            DateTime time_begin = req.time_begin.TryDateTime(DateTime.Now);
            DateTime time_end = req.time_end.TryDateTime(DateTime.Now);

            return pr_wxsf_bossrpt(req.oper_type, req.by_type, time_begin, time_end, req.item_no, req.branch_no);
        }
        public List<base_boss_report> pr_wxsf_bossrpt(string oper_type, string by_type, DateTime time_begin, DateTime time_end, string item_no, string branch_no)
        { 
            // Dapper maps result columns to base_boss_report properties by name. The ?? ""
            // substitutions send empty strings instead of nulls for the four text parameters.
            return DB.Query<base_boss_report>("pr_wxsf_bossrpt", new
            {
                oper_type = oper_type??"",
                by_type = by_type??"",
                time_begin = time_begin,
                time_end = time_end,
                item_no = item_no??"",
                branch_no = branch_no??""
            },commandType: CommandType.StoredProcedure ).ToList();
        }
        /// <summary>
        /// 转换DataRow为报表对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public base_boss_report RowToBossRpt(DataRow row)
        {
            // Every column is checked with Columns.Contains, so one converter serves result sets
            // of different shapes; absent columns leave the property at its default.
            base_boss_report rpt = new base_boss_report();
            if (row.Table.Columns.Contains("num")) { rpt.num = row["num"].TryDec(); }
            if (row.Table.Columns.Contains("time_quantum")) { rpt.time_quantum = row["time_quantum"].TryStr(); }
            if (row.Table.Columns.Contains("pay_way")) { rpt.pay_way = row["pay_way"].TryStr(); }
            if (row.Table.Columns.Contains("pay_name")) { rpt.pay_name = row["pay_name"].TryStr(); }

            if (row.Table.Columns.Contains("item_name")) { rpt.item_name = row["item_name"].TryStr(); }
            if (row.Table.Columns.Contains("item_size")) { rpt.item_size = row["item_size"].TryStr(); }
            if (row.Table.Columns.Contains("item_no")) { rpt.item_no = row["item_no"].TryStr(); }
            if (row.Table.Columns.Contains("stock_qty")) { rpt.stock_qty = row["stock_qty"].TryDec(); }

            if (row.Table.Columns.Contains("day_saleqty")) { rpt.day_saleqty = row["day_saleqty"].TryDec(); }
            if (row.Table.Columns.Contains("week_saleqty")) { rpt.week_saleqty = row["week_saleqty"].TryDec(); }
            if (row.Table.Columns.Contains("month_saleqty")) { rpt.month_saleqty = row["month_saleqty"].TryDec(); }

            if (row.Table.Columns.Contains("branch_no")) { rpt.branch_no = row["branch_no"].TryStr(); }
            if (row.Table.Columns.Contains("branch_name")) { rpt.branch_name = row["branch_name"].TryStr(); }
            if (row.Table.Columns.Contains("amt"))
            {
                rpt.amt = row["amt"].TryDec();
            }

            if (row.Table.Columns.Contains("item_clsno")) {
                rpt.item_clsno = row["item_clsno"].TryStr();
            }
            if (row.Table.Columns.Contains("item_clsname"))
            {
                rpt.item_clsname = row["item_clsname"].TryStr();
            }

            return rpt;
        }
        #endregion

        /// <summary>
        /// 获取报表数据
        /// </summary>
        public IList<base_t_branch_info> GetBranchData(BossReportRequest req)
        {
            return GetBranchDt(req.oper_type, req.branch_no);
        }
        /// <summary>
        /// 转换DataRow为店铺对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public base_t_branch_info RowToBranch(DataRow row)
        {
            base_t_branch_info branch = new base_t_branch_info();

            // Unlike RowToBossRpt, the six columns are read without checking, so the row must
            // contain all of them or the DataRow indexer throws.
            branch.branch_no = row["branch_no"].TryStr();
            branch.branch_name = row["branch_name"].TryStr();
            branch.provice = row["provice"].TryStr();
            branch.city = row["city"].TryStr();
            branch.branch_address = row["branch_address"].TryStr();
            branch.tel = row["tel"].TryStr();

            return branch;
        }
        public List<base_t_branch_info> GetBranchDt(string oper_type, string branch_no)
        {
            // The same null-to-empty substitution as the report query is applied to both
            // parameters before calling the branch procedure.
            return DB.Query<base_t_branch_info>("pr_wxsf_branch_get", new
            {
                oper_type = oper_type??"",
                branch_no = branch_no??""
            },commandType: CommandType.StoredProcedure ).ToList();
        }
    }
}
