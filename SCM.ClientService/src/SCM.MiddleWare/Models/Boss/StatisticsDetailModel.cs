/*
 * Holds one named amount within a day-statistics project's details.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 当日营业统计明细
    /// </summary>
    public class StatisticsDetailModel
    {
        public string Name { get; set; }

        public decimal Amount { get; set; }
    }
}
