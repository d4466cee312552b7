namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员充值统计
    /// </summary>
    public class MembersRechargeModel
    {
        /// <summary>
        /// 会员类别
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 充值次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
