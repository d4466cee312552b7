namespace SCM.MiddleWare.Models.Boss.Portal
{
    /// <summary>
    /// 首页会员数据
    /// </summary>
    public class PortalVipModel
    {
        /// <summary>
        /// 会员人数
        /// </summary>
        public int V_Persons { get; set; }

        /// <summary>
        /// 新增会员人数
        /// </summary>
        public int V_NPersons { get; set; }

        /// <summary>
        /// 会员贡献 整数部分
        /// </summary>
        public string V_LeftAmt { get; set; }

        /// <summary>
        /// 会员贡献 小数部分
        /// </summary>
        public string V_RightAmt { get; set; }

        /// <summary>
        /// 新增会员贡献 整数部分
        /// </summary>
        public string V_NLeftAmt { get; set; }

        /// <summary>
        /// 新增会员贡献 小数部分
        /// </summary>
        public string V_NRightAmt { get; set; }

        /// <summary>
        /// 会员销售占比
        /// </summary>
        public decimal V_Rate { get; set; }

        /// <summary>
        /// 新增会员销售占比
        /// </summary>
        public decimal V_NRate { get; set; }
    }
}
