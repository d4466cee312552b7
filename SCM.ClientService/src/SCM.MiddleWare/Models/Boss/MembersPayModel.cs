namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员付款统计
    /// </summary>
    public class MembersPayModel
    {
        /// <summary>
        /// 付款方式
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 付款次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
