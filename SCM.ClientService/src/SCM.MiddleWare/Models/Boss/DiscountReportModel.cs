namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折让报表数据行
    /// </summary>
    public class DiscountReportModel
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 品项名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 折让金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 总行数
        /// </summary>
        public int Total { get; set; }
    }
}
