namespace SCM.MiddleWare.Models.NPop.Descision
{
    /// <summary>
    /// 经营损益数据行
    /// </summary>
    public class DescisionPurGrossDetail
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 毛利金额
        /// </summary>
        public decimal ProfitAmt { get; set; }
    }
}
