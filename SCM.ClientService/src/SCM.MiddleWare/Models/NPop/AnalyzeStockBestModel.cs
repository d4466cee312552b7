namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 畅销商品
    /// </summary>
    public class AnalyzeStockBestModel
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
