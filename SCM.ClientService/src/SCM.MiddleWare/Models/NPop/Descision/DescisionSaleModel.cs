namespace SCM.MiddleWare.Models.NPop.Descision
{
    /// <summary>
    /// 经营情况-大类
    /// </summary>
    public class DescisionSaleModel
    {
        /// <summary>
        /// 类别名称
        /// </summary>
        public string ClsName { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 毛利金额
        /// </summary>
        public decimal ProfitAmt { get; set; }
    }
}
