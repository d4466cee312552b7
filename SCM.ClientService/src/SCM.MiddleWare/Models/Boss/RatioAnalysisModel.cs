/*
 * Carries chart data for ratio analysis: three series names, legend labels, three decimal value
 * lists and integer x-axis values. No list has an initializer, so each one stays null until it is
 * assigned.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 环比分析报表
    /// </summary>
    public class RatioAnalysisModel
    {
        public string SeriesName1 { get; set; }

        public string SeriesName2 { get; set; }

        public string SeriesName3 { get; set; }

        public List<string> LegendData { get; set; }

        public List<decimal> SeriesData1 { get; set; }

        public List<decimal> SeriesData2 { get; set; }

        public List<decimal> SeriesData3 { get; set; }

        public List<int> xAxisData { get; set; }
    }
}
