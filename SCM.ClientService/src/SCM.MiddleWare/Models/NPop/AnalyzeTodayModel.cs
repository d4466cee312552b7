namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 今日进销存
    /// </summary>
    public class AnalyzeTodayModel
    {
        /// <summary>
        /// 进货金额
        /// </summary>
        public decimal PurAmt { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal StockAmt { get; set; }
    }
}
