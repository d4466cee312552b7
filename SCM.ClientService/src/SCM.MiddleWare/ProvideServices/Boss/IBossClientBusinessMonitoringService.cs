/*
 * Defines business monitoring queries for a branch: today's statistics grouped into projects, desk
 * status, and paged queries for discounts, returned dishes, discount reports, gifts and price
 * reductions. Each paged method takes a page index and a page size, and GetGiftQueryData returns
 * the same BackDishQueryModel type as the returned-dish report.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.GdDesk;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 营业监控服务
    /// </summary>
    public interface IBossClientBusinessMonitoringService
    {
        IList<ProjectStatisticsModel> GetBusinessStatisticsTheDayData(string branchNo);

        List<DeskStatusModel> GetDeskStatusQueryData(string branchNo);

        DiscountQueryModel GetDiscountQueryData(string branchNo, int pageIndex, int pageSize);

        BackDishQueryModel GetBackDishReportData(string branchNo, int pageIndex, int pageSize);

        DiscountReportQueryModel GetDiscountReportData(string branchNo, int pageIndex, int pageSize);

        BackDishQueryModel GetGiftQueryData(string branchNo, int pageIndex, int pageSize);

        ReducePriceReportModel GetReducePriceReportData(string branchNo, int pageIndex, int pageSize);
    }
}
