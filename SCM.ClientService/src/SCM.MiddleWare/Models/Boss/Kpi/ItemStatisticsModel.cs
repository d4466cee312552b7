namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 品项统计
    /// </summary>
    public class ItemStatisticsModel
    {
        /// <summary>
        /// 品项名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
