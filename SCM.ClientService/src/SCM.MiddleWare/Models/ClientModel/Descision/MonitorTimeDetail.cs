namespace SCM.MiddleWare.Models.ClientModel.Descision
{
    /// <summary>
    /// 时段销售
    /// </summary>
    public class MonitorTimeDetail
    {
        /// <summary>
        /// 时段
        /// </summary>
        public string Btime { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public double RetailAmt { get; set; }
    }
}
