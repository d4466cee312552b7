using System;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货记录数据行
    /// </summary>
    public class AnalyzePurQueryDetail
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// 进货日期
        /// </summary>
        public DateTime OperDate { get; set; }

        /// <summary>
        /// 进货金额
        /// </summary>
        public decimal PurAmt { get; set; }
    }
}
