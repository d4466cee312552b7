/*
 * Pairs a list of item sales detail rows with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 商品销售明细
    /// </summary>
    public class AnalyzeItemSummaryModel
    {
        public List<AnalyzeItemDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
