namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// 流入流出款项
    /// </summary>
    public class AnalyzeJournalAccountModel
    {
        /// <summary>
        /// 款项
        /// </summary>
        public string PayWay { get; set; }

        /// <summary>
        /// 流入金额
        /// </summary>
        public decimal InAmt { get; set; }

        /// <summary>
        /// 流出金额
        /// </summary>
        public decimal OutAmt { get; set; }
    }
}
