namespace SCM.MiddleWare.Models.Boss.Portal
{
    /// <summary>
    /// 首页KPI数据
    /// </summary>
    public class PortalKpiModel
    {
        /// <summary>
        /// 客单价 整数部分
        /// </summary>
        public string K_CLeftAmt { get; set; }

        /// <summary>
        /// 客单价 小数部分
        /// </summary>
        public string K_CRightAmt { get; set; }

        /// <summary>
        /// 营业额 整数部分
        /// </summary>
        public string K_LeftAmt { get; set; }

        /// <summary>
        /// 营业额 小数部分
        /// </summary>
        public string K_RightAmt { get; set; }

        /// <summary>
        /// 客流量
        /// </summary>
        public int K_Persons { get; set; }

        /// <summary>
        /// 单数
        /// </summary>
        public int K_Sheets { get; set; }

        /// <summary>
        /// 人均消费 整数部分
        /// </summary>
        public string K_PLeftAmt { get; set; }

        /// <summary>
        /// 人均消费 小数部分
        /// </summary>
        public string K_PRightAmt { get; set; }
    }
}
