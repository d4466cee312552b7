namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 库存统计
    /// </summary>
    public class AnalyzeStockSummaryModel
    {
        /// <summary>
        /// 类别或商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal StockQty { get; set; }

        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal StockAmt { get; set; }
    }
}
