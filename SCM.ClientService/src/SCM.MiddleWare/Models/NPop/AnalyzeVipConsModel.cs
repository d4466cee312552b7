/*
 * Pairs member consumption rows of card, name, amount and time with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 会员消费明细
    /// </summary>
    public class AnalyzeVipConsModel
    {
        public List<AnalyzeVipConsDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
