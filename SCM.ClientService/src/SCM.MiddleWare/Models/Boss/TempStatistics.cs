namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 当日营业统计数据行
    /// </summary>
    public class TempStatistics
    {
        public string Name { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// 实收标志 Y/N
        /// </summary>
        public string ch_incomeflag { get; set; }
    }
}
