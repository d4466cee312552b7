namespace SCM.MiddleWare.Models.Boss.Portal
{
    /// <summary>
    /// 首页营业监控数据
    /// </summary>
    public class PortalMonitorModel
    {
        /// <summary>
        /// 营业日期
        /// </summary>
        public string BusinessTime { get; set; }

        /// <summary>
        /// 在座桌数
        /// </summary>
        public int S_TablesCount { get; set; }

        /// <summary>
        /// 在座台位
        /// </summary>
        public int S_PlatformsCount { get; set; }

        /// <summary>
        /// 在座人数
        /// </summary>
        public int S_Persons { get; set; }

        /// <summary>
        /// 实收在座金额 整数部分
        /// </summary>
        public string S_LeftAmt { get; set; }

        /// <summary>
        /// 实收在座金额 小数部分
        /// </summary>
        public string S_RightAmt { get; set; }

        /// <summary>
        /// 营业收入
        /// </summary>
        public decimal OperateIncome { get; set; }

        /// <summary>
        /// 客流量
        /// </summary>
        public int P_Persons { get; set; }

        /// <summary>
        /// 翻台数
        /// </summary>
        public int P_Sheets { get; set; }

        /// <summary>
        /// 单客均消 整数部分
        /// </summary>
        public string P_LeftSingle { get; set; }

        /// <summary>
        /// 单客均消 小数部分
        /// </summary>
        public string P_RightSingle { get; set; }

        /// <summary>
        /// 地均消费 整数部分
        /// </summary>
        public string P_LeftPrice { get; set; }

        /// <summary>
        /// 地均消费 小数部分
        /// </summary>
        public string P_RightPrice { get; set; }

        /// <summary>
        /// 消费台位
        /// </summary>
        public int D_Platforms { get; set; }

        /// <summary>
        /// 消费桌台
        /// </summary>
        public int D_Tables { get; set; }

        /// <summary>
        /// 折扣单数
        /// </summary>
        public int D_DisSheets { get; set; }

        /// <summary>
        /// 退菜数量
        /// </summary>
        public int D_RetSheets { get; set; }

        /// <summary>
        /// 折扣品项数
        /// </summary>
        public int D_LeftSheets { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public int D_Gift { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal D_DisPrice { get; set; }
    }
}
