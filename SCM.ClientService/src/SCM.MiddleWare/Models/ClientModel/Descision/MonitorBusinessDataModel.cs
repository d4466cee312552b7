using System.Collections.Generic;

namespace SCM.MiddleWare.Models.ClientModel.Descision
{
    /// <summary>
    /// 实时销售监控
    /// </summary>
    public class MonitorBusinessDataModel
    {
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal RetailAmt { get; set; }

        /// <summary>
        /// 单数
        /// </summary>
        public int SheetCount { get; set; }

        /// <summary>
        /// 与昨日差额比率,百分数
        /// </summary>
        public decimal DiffRate { get; set; }

        /// <summary>
        /// 四小时时段销售
        /// </summary>
        public IList<MonitorTimeDetail> ChartData { get; set; }
    }
}
