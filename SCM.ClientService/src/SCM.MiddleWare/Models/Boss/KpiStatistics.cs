/*
 * Holds one row of mobile KPI sales statistics: the two averages and the amount are strings, while
 * persons and SheetCount are integers.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// KPI统计(pr_rpt_mobile_kpi_sale_statistics)
    /// </summary>
    public class KpiStatistics
    {
        public string AvgPrice { get; set; }

        public string Amount { get; set; }

        public int persons { get; set; }

        public int SheetCount { get; set; }

        public string AvgAmount { get; set; }
    }
}
