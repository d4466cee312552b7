namespace SCM.MiddleWare.Models.GdDesk
{
    /// <summary>
    /// 台况
    /// </summary>
    public class DeskStatusModel
    {
        /// <summary>
        /// 桌台名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public int Persons { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
