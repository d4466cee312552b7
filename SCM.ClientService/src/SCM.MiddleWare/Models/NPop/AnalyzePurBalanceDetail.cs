namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货结算数据行
    /// </summary>
    public class AnalyzePurBalanceDetail
    {
        /// <summary>
        /// 供应商
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// 进货金额
        /// </summary>
        public decimal PurAmt { get; set; }

        /// <summary>
        /// 结算金额
        /// </summary>
        public decimal SettleAmt { get; set; }
    }
}
