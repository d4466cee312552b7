/*
 * Contract for the boss-side KPI queries. Three methods return a KpiLineModel series for a branch,
 * and two of them also take a begin and end date as strings. The other two return
 * RatioAnalysisModel figures for a branch at a single DateTime.
 */
using System;
using SCM.MiddleWare.Models.Boss;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 老板管家KPI服务
    /// </summary>
    public interface IBossClientKpiService
    {
        KpiLineModel GetRevenueAnalysisData(int dataType, string branchNo, string beginDate, string endDate);

        KpiLineModel GetCustomerTrendAnalysisData(int dataType, string branchNo, string beginDate, string endDate);

        /// <summary>
        /// Unlike the other two series queries, this one takes no date range, only the data type
        /// and the branch.
        /// </summary>
        KpiLineModel GetSeatTrendAnalysisData(int dataType, string branchNo);

        RatioAnalysisModel GetRevenueRatioData(string branchNo, DateTime dt);

        RatioAnalysisModel GetCustomerAnalysisData(string branchNo, DateTime dt);
    }
}
