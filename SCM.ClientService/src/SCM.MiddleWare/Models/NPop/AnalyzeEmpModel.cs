namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 销售员统计
    /// </summary>
    public class AnalyzeEmpModel
    {
        /// <summary>
        /// 销售员
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }
    }
}
