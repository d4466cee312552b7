namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 电子券营销统计
    /// </summary>
    public class CouponStatisticsModel
    {
        /// <summary>
        /// 电子券名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 发放数量
        /// </summary>
        public int SendCount { get; set; }

        /// <summary>
        /// 使用数量
        /// </summary>
        public int UseCount { get; set; }

        /// <summary>
        /// 使用金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
