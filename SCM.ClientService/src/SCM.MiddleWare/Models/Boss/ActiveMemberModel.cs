namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 活跃会员
    /// </summary>
    public class ActiveMemberModel
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 消费次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
