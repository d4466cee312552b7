/*
 * Groups one named project of the day's statistics with its nullable total and a list of
 * name-and-amount detail rows.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 当日营业统计项目
    /// </summary>
    public class ProjectStatisticsModel
    {
        public string ProjectName { get; set; }

        public decimal? TotalAmount { get; set; }

        public List<StatisticsDetailModel> Details { get; set; }
    }
}
