/*
 * Carries query conditions: branch code, a further Code, separate time and date ranges, paging by
 * size and index, and an OrderBy value. Any DateTime field left unset holds DateTime.MinValue.
 */
using System;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class NPopCondition
    {
        /// <summary>
        /// 门店编码,-1为全部
        /// </summary>
        public string BranchCode { get; set; }

        public string Code { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public int PageSize { get; set; }

        public int PageIndex { get; set; }

        public string OrderBy { get; set; }
    }
}
