/*
 * Defines business statistics queries, each taking a data type, a branch number, and begin and end
 * dates passed as strings. The overall, cash and takeaway results come back as PieAndBarModel,
 * while the popular, slow-selling and item sale summaries come back as lists of
 * ItemStatisticsModel.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss.Kpi;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 营业统计服务
    /// </summary>
    public interface IBossClientBusinessStatisticsService
    {
        PieAndBarModel GetBusinessStatisticsData(int dataType, string branchNo, string beginDate, string endDate);

        List<ItemStatisticsModel> GetPopularItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);

        List<ItemStatisticsModel> GetSlowSaleItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);

        PieAndBarModel GetCashStatisticsData(int dataType, string branchNo, string beginDate, string endDate);

        PieAndBarModel GetTakeawayStatisticsData(int dataType, string branchNo, string beginDate, string endDate);

        List<ItemStatisticsModel> GetItemSaleSummaryData(int dataType, string branchNo, string beginDate, string endDate);
    }
}
