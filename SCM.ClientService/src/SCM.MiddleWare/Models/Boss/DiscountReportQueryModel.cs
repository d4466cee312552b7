/*
 * Wraps DiscountReportModel rows with a Total count; Rows stays null until assigned.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折让报表
    /// </summary>
    public class DiscountReportQueryModel
    {
        public int Total { get; set; }

        public List<DiscountReportModel> Rows { get; set; }
    }
}
