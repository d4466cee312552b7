/*
 * Pairs purchase settlement detail rows, which hold supplier, purchase and settlement amounts,
 * with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货结算
    /// </summary>
    public class AnalyzePurBalanceModel
    {
        public List<AnalyzePurBalanceDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
