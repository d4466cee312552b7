namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 当日营业分析(pr_rpt_mobile_today_sale_analysis)
    /// </summary>
    public class BusinessStatistics
    {
        /// <summary>
        /// 开台数
        /// </summary>
        public decimal Platforms { get; set; }

        /// <summary>
        /// 开台率
        /// </summary>
        public decimal PlatformRate { get; set; }

        /// <summary>
        /// 总人数
        /// </summary>
        public decimal AllPersons { get; set; }

        /// <summary>
        /// 上座率
        /// </summary>
        public decimal TheravadaRate { get; set; }

        /// <summary>
        /// 客单价
        /// </summary>
        public decimal AvgPrice { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public decimal AvgAmount { get; set; }
    }
}
