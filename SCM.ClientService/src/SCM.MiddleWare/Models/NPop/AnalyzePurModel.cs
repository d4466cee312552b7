/*
 * Pairs purchase statistics rows of item, quantity and amount with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货统计
    /// </summary>
    public class AnalyzePurModel
    {
        public List<AnalyzePurDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
