/*
 * Wraps DiscountDataModel rows with a Total count; Rows stays null until assigned.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折扣查询
    /// </summary>
    public class DiscountQueryModel
    {
        public int Total { get; set; }

        public List<DiscountDataModel> Rows { get; set; }
    }
}
