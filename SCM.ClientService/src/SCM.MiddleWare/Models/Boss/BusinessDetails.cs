/*
 * Counts from the sale detail procedure, all integers except DisLeftCount, which holds a decimal
 * amount despite its name.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 菜品数据(pr_rpt_mobile_sale_detail)
    /// </summary>
    public class BusinessDetails
    {
        public int Platforms { get; set; }

        public int Tabs { get; set; }

        public int DisCount { get; set; }

        public int ReturnCount { get; set; }

        public int DisSheetCount { get; set; }

        public int GiftCount { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DisLeftCount { get; set; }
    }
}
