/*
 * Pairs member analysis rows of card, name and sale amount with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 会员分析
    /// </summary>
    public class AnalyzeVipModel
    {
        public List<AnalyzeVipDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
