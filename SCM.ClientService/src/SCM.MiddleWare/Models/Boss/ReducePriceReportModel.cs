/*
 * Pairs a list of price-reduction rows with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折价报表
    /// </summary>
    public class ReducePriceReportModel
    {
        public int Total { get; set; }

        public List<ReducePriceModel> Rows { get; set; }
    }
}
