/*
 * Trend chart data: SeriesData0 holds the X-axis labels, and SeriesData1 through SeriesData3 hold
 * three decimal series.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 趋势分析报表
    /// </summary>
    public class KpiLineModel
    {
        /// <summary>
        /// X轴
        /// </summary>
        public List<string> SeriesData0 { get; set; }

        public List<decimal> SeriesData1 { get; set; }

        public List<decimal> SeriesData2 { get; set; }

        public List<decimal> SeriesData3 { get; set; }
    }
}
