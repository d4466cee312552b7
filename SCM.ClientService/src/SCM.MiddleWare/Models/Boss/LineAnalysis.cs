/*
 * Holds one trend analysis row: a date in SeriesData0 and up to three nullable decimal series
 * values, each of which may be absent.
 */
using System;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 趋势分析数据行
    /// </summary>
    public class LineAnalysis
    {
        public DateTime SeriesData0 { get; set; }

        public decimal? SeriesData1 { get; set; }

        public decimal? SeriesData2 { get; set; }

        public decimal? SeriesData3 { get; set; }
    }
}
