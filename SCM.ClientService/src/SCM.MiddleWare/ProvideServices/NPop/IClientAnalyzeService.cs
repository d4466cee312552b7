/*
 * Contract for the operating-analysis queries. Every method takes a single NPopCondition, so all
 * filters travel in that one object. Each returns either one summary model or a list of rows.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 经营分析服务
    /// </summary>
    public interface IClientAnalyzeService
    {
        AnalyzeTodayModel DataSummary(NPopCondition condition);

        IList<AnalyzeJournalAccountModel> GetSaleFlowData(NPopCondition condition);

        IList<AnalyzeEmpModel> GetEmpSaleData(NPopCondition condition);

        AnalyzeItemSummaryModel GetItemSummaryData(NPopCondition condition);

        AnalyzePurModel GetPurAnalyzeData(NPopCondition condition);

        AnalyzePurQueryModel GetPurQueryData(NPopCondition condition);

        AnalyzePurBalanceModel GetBalanceAnalyzeData(NPopCondition condition);

        /// <summary>
        /// The best, summary and worst stock queries share the same condition but return three
        /// separate row types.
        /// </summary>
        IList<AnalyzeStockBestModel> GetStockBestData(NPopCondition condition);

        IList<AnalyzeStockSummaryModel> GetStockSummaryData(NPopCondition condition);

        IList<AnalyzeStockWorstModel> GetStockWorstData(NPopCondition condition);

        AnalyzeVipConsModel GetVipConsData(NPopCondition condition);

        AnalyzeVipModel GetVipData(NPopCondition condition);

        IList<AnalyzeVipPaidModel> GetVipPaidData(NPopCondition condition);
    }
}
