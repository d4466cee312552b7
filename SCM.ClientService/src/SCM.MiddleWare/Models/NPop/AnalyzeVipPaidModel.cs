namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 会员储值
    /// </summary>
    public class AnalyzeVipPaidModel
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string VipName { get; set; }

        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal SavAmt { get; set; }
    }
}
