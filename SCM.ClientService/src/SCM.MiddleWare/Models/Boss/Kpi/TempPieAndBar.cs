/*
 * A single label with one decimal value, a flat row for chart data.
 */
namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 饼图与柱状图数据行
    /// </summary>
    public class TempPieAndBar
    {
        public string LegendData { get; set; }

        public decimal SeriesData { get; set; }
    }
}
