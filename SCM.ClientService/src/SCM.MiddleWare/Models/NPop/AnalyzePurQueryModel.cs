/*
 * Holds only the purchase record detail rows, with no total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货记录明细
    /// </summary>
    public class AnalyzePurQueryModel
    {
        public List<AnalyzePurQueryDetail> Rows { get; set; }
    }
}
