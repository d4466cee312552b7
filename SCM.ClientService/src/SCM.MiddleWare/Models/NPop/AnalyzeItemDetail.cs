namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 商品销售明细数据行
    /// </summary>
    public class AnalyzeItemDetail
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
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }
    }
}
