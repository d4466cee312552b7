/*
 * Builds the store-owner reports on sales, purchases, stock and members by calling named stored
 * procedures through Dapper on the shared DB connection. Each method copies fields of an
 * NPopCondition into procedure parameters and maps the returned rows onto a report model. Every
 * report passes its branch filter through GetBranchesSlice, which expands the "-1" all-branches
 * marker into the merged branch code list. The paged reports send page size and page index and
 * read the total row count back from the output parameter @totCnt once the query has run,
 * returning rows and total together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Dapper;
using SCM.Core;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare.ProvideServices.NPop;

namespace SCM.ClientService.Services.NPop
{
    public class ClientAnalyzeService : ServiceBase, IClientAnalyzeService, IProductBusiness
    {
        #region Public Methods and Operators

        /// <summary>
        /// 获取授权的门店信息
        /// </summary>
        /// <returns>授权的门店信息</returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            // Delegates to BasicBossDataBase with the current connection and the OperatorCode of
            // the signed-in operator, so the branch list depends on that operator.
            return BasicBossDataBase.GetPopBranches(DB, OperatorCode);
        }

        /// <summary>
        /// pr_bossrpt_jxc_analyze
        /// 统计今日进销存报表
        /// </summary>
        public AnalyzeTodayModel DataSummary(NPopCondition condition)
        {
            // Dates are sent as "yyyy-MM-dd HH:mm:ss" strings built from StartDate and EndDate,
            // not StartTime and EndTime as in the other reports; FirstOrDefault returns null when
            // the procedure yields no row.
            return this.DB.Query<AnalyzeTodayModel>("pr_bossrpt_jxc_analyze",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), StartTime = condition.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), EndTime = condition.EndDate.ToString("yyyy-MM-dd HH:mm:ss") },
                commandType: CommandType.StoredProcedure).FirstOrDefault();
        }


        /// <summary>
        /// pr_bossrpt_payflow_query
        /// 统计流入流出款项报表
        /// </summary>
        public IList<AnalyzeJournalAccountModel> GetSaleFlowData(NPopCondition condition)
        {
            // Anonymous-object parameters are bound by property name, so BranchCode, StartTime and
            // EndTime must match the procedure's parameter names.
            return this.DB.Query<AnalyzeJournalAccountModel>("pr_bossrpt_payflow_query",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), condition.StartTime, condition.EndTime },
                commandType: CommandType.StoredProcedure).ToList();
        }


        /// <summary>
        /// pr_bossrpt_saleman_query
        /// 统计销售员报表
        /// </summary>
        public IList<AnalyzeEmpModel> GetEmpSaleData(NPopCondition condition)
        {
            return this.DB.Query<AnalyzeEmpModel>("pr_bossrpt_saleman_query",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), condition.StartTime, condition.EndTime },
                commandType: CommandType.StoredProcedure).ToList();
        }

        /// <summary>
        /// pr_bossrpt_sale_itemSummary
        /// 统计商品销售明细报表
        /// </summary>
        /// <returns>统计商品销售明细DTO</returns>
        public AnalyzeItemSummaryModel GetItemSummaryData(NPopCondition condition)
        {
            DynamicParameters param = new DynamicParameters();

            // The parameter names used here are the procedure's own, so renaming any of them
            // breaks the call.
            param.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            param.Add("@adt_from", condition.StartTime);
            param.Add("@adt_to", condition.EndTime);
            param.Add("@PerNum", condition.PageSize);
            param.Add("@PageNum", condition.PageIndex);
            param.Add("@orderFlag", condition.OrderBy);
            // Declared as an Int32 output parameter; the 0 is only an initial value that the
            // procedure overwrites with the total row count across all pages.
            param.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

            // ToList reads every row before the output value is read, because an output parameter
            // is only filled in after the command's results are consumed.
            List<AnalyzeItemDetail> list = this.DB.Query<AnalyzeItemDetail>("pr_bossrpt_sale_itemSummary", param, commandType: CommandType.StoredProcedure).ToList();
            // Must stay after the query; reading @totCnt before the results are consumed gives no
            // usable count.
            int total = param.Get<int>("@totCnt");

            // Total counts all matching rows, while Rows holds only the one page asked for, which
            // lets the caller work out the page count.
            return new AnalyzeItemSummaryModel { Rows = list, Total = total };
        }

        /// <summary>
        /// 统计公司进货统计
        /// </summary>
        /// <returns>统计进货DTO</returns>
        public AnalyzePurModel GetPurAnalyzeData(NPopCondition condition)
        {
            DynamicParameters param = new DynamicParameters();

            param.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            param.Add("@adt_from", condition.StartTime);
            param.Add("@adt_to", condition.EndTime);
            param.Add("@PerNum", condition.PageSize);
            param.Add("@PageNum", condition.PageIndex);
            param.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

            // Same paging contract as the item summary: page size and index go in, one page of
            // rows comes out, and @totCnt is read afterwards.
            List<AnalyzePurDetail> list = this.DB.Query<AnalyzePurDetail>("pr_bossrpt_pur_analyze", param, commandType: CommandType.StoredProcedure).ToList();
            int total = param.Get<int>("@totCnt");

            return new AnalyzePurModel { Rows = list, Total = total };
        }
        /// <summary>
        /// 进货记录明细
        /// </summary>
        public AnalyzePurQueryModel GetPurQueryData(NPopCondition condition)
        {
            // Not paged and has no total; condition.Code is passed through as a further filter
            // next to the branch and time range.
            return new AnalyzePurQueryModel
            {
                Rows = DB.Query<AnalyzePurQueryDetail>("pr_bossrpt_pur_query",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), condition.Code, condition.StartTime, condition.EndTime },
                commandType: CommandType.StoredProcedure).ToList()
            };
        }
        /// <summary>
        /// 统计进货结算
        /// </summary>
        public AnalyzePurBalanceModel GetBalanceAnalyzeData(NPopCondition condition)
        {
            DynamicParameters param = new DynamicParameters();

            param.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            param.Add("@adt_from", condition.StartTime);
            param.Add("@adt_to", condition.EndTime);
            param.Add("@PerNum", condition.PageSize);
            param.Add("@PageNum", condition.PageIndex);
            param.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

            List<AnalyzePurBalanceDetail> list = this.DB.Query<AnalyzePurBalanceDetail>("pr_bossrpt_pur_settle", param, commandType: CommandType.StoredProcedure).ToList();
            int total = param.Get<int>("@totCnt");

            return new AnalyzePurBalanceModel { Rows = list, Total = total };
        }
        /// <summary>
        /// pr_bossrpt_taxis_gooditem
        /// 统计畅销商品
        /// </summary>
        public IList<AnalyzeStockBestModel> GetStockBestData(NPopCondition condition)
        {
            // OrderBy is passed to the procedure unchanged, so its accepted values are decided
            // there.
            return this.DB.Query<AnalyzeStockBestModel>("pr_bossrpt_taxis_gooditem",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), condition.StartTime, condition.EndTime, condition.OrderBy },
                commandType: CommandType.StoredProcedure).ToList();
        }


        /// <summary>
        /// pr_bossrpt_stock_summary
        /// 统计库存报表
        /// </summary>
        public IList<AnalyzeStockSummaryModel> GetStockSummaryData(NPopCondition condition)
        {
            // '1' is the default sort flag, used when OrderBy is null, empty or whitespace.
            char num = '1';
            if (!string.IsNullOrWhiteSpace(condition.OrderBy))
            {
                // The comparison is exact and case-sensitive: "Type" gives '0', while "type" or
                // any other text gives '1'.
                if (condition.OrderBy == "Type") { num = '0'; }
                else
                {
                    num = '1';
                }
            }
            // This report takes no time range, only the branch filter and the sort flag.
            return this.DB.Query<AnalyzeStockSummaryModel>("pr_bossrpt_stock_summary",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), num },
                commandType: CommandType.StoredProcedure).ToList();
        }
        /// <summary>
        /// 滞销商品
        /// </summary>
        public IList<AnalyzeStockWorstModel> GetStockWorstData(NPopCondition condition)
        {
            return this.DB.Query<AnalyzeStockWorstModel>("pr_bossrpt_taxis_baditem",
                new { BranchCode = GetBranchesSlice(condition.BranchCode), condition.StartTime, condition.EndTime, condition.OrderBy },
                commandType: CommandType.StoredProcedure).ToList();
        }
        /// <summary>
        /// 统计会员消费明细报表
        /// </summary>
        /// <returns>统计会员消费明细DTO</returns>
        public AnalyzeVipConsModel GetVipConsData(NPopCondition condition)
        {
            DynamicParameters param = new DynamicParameters();

            param.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            param.Add("@adt_from", condition.StartTime);
            param.Add("@adt_to", condition.EndTime);
            param.Add("@PerNum", condition.PageSize);
            param.Add("@PageNum", condition.PageIndex);
            param.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

            // Paged in the procedure, with the total read from @totCnt after the rows.
            List<AnalyzeVipConsDetail> list = this.DB.Query<AnalyzeVipConsDetail>("pr_bossrpt_vip_paidQuery", param, commandType: CommandType.StoredProcedure).ToList();
            int total = param.Get<int>("@totCnt");

            return new AnalyzeVipConsModel
            {
                Rows = list.OrderBy(o => o.VipTime).ToList(),
                Total = total
            };
        }
        public AnalyzeVipModel GetVipData(NPopCondition condition)
        {
            DynamicParameters param = new DynamicParameters();

            param.Add("@as_branchlist", GetBranchesSlice(condition.BranchCode));
            // The operator id is always sent as a single space instead of a value from the
            // condition.
            param.Add("@as_operid", " ");
            param.Add("@adt_from", condition.StartTime);
            param.Add("@adt_to", condition.EndTime);
            param.Add("@PerNum", condition.PageSize);
            param.Add("@PageNum", condition.PageIndex);
            param.Add("@totCnt", 0, DbType.Int32, ParameterDirection.Output);

            List<AnalyzeVipDetail> list = this.DB.Query<AnalyzeVipDetail>("pr_bossrpt_vip_analyze", param, commandType: CommandType.StoredProcedure).ToList();
            int total = param.Get<int>("@totCnt");

            return new AnalyzeVipModel { Rows = list, Total = total };
        }
        public IList<AnalyzeVipPaidModel> GetVipPaidData(NPopCondition condition)
        {
            // isSubstring is false, so the branch filter is passed as full codes, the same as the
            // default.
            return this.DB.Query<AnalyzeVipPaidModel>("pr_bossrpt_vip_savQuery",
                new { BranchCode = GetBranchesSlice(condition.BranchCode, false), condition.StartTime, condition.EndTime },
                commandType: CommandType.StoredProcedure).ToList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the branch selection into the value sent as the branch parameter; when isSubstring
        /// is true, each code is cut down to its first len characters.
        /// </summary>
        private string GetBranchesSlice(string branchCode, bool isSubstring = false, int len = 2)
        {
            string str = MergedBranchCodes;
            // "-1" is the marker for all authorised branches.
            if (branchCode == "-1")
            {
                // Without truncation, the merged code string of all branches is returned as it is.
                if (!isSubstring) return str;

                IList<string> branches = new List<string>();
                // Walks Branches in order and keeps one entry per branch; nothing is removed, so
                // prefixes can repeat, for example "0101" and "0102" both give "01".
                Branches.ToList().ForEach(b =>
                {
                    // With the default len of 2, a trimmed code such as "0305" becomes "03", and a
                    // one-character code is kept whole.
                    if (b.BranchCode.Trim().Length >= 2)
                    {
                        branches.Add(b.BranchCode.Trim().Substring(0, len));
                    }
                    else
                    {
                        branches.Add(b.BranchCode.Trim());
                    }
                });

                // Joins the entries with commas, for example "03,03,05"; Aggregate without a seed
                // needs Branches to hold at least one branch.
                return branches.Aggregate((s, s1) => s + "," + s1);
            }

            // A single selected branch is passed through unchanged when no truncation is asked
            // for.
            if (!isSubstring) return branchCode;

            // A code shorter than len is returned whole; for example, with len 2, "7" stays "7"
            // and "0712" becomes "07".
            return branchCode.Length >= len ? branchCode.Substring(0, len) : branchCode;
        }
        #endregion
    }
}
