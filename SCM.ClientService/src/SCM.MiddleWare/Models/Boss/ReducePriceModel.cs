namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折价报表数据行
    /// </summary>
    public class ReducePriceModel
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
        /// 折价金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 总行数
        /// </summary>
        public int Total { get; set; }
    }
}
