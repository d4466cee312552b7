namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员折扣统计
    /// </summary>
    public class MemberDiscountModel
    {
        /// <summary>
        /// 会员类别
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 折扣次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
