/*
 * Holds one ratio-analysis row of three decimal series values; none is nullable, so each defaults
 * to zero.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 环比分析数据行
    /// </summary>
    public class RatioAnalysisQueryDto
    {
        public decimal SeriesData1 { get; set; }

        public decimal SeriesData2 { get; set; }

        public decimal SeriesData3 { get; set; }
    }
}
