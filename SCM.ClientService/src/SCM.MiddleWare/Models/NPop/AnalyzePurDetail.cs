namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 进货统计数据行
    /// </summary>
    public class AnalyzePurDetail
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 进货数量
        /// </summary>
        public decimal PurQty { get; set; }

        /// <summary>
        /// 进货金额
        /// </summary>
        public decimal PurAmt { get; set; }
    }
}
