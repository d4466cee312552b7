using System;

namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 会员消费明细数据行
    /// </summary>
    public class AnalyzeVipConsDetail
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string VipName { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 消费时间
        /// </summary>
        public DateTime VipTime { get; set; }
    }
}
