/*
 * Carries a report request with oper_type and by_type codes, begin and end times passed as
 * strings, an item number and a branch number.
 */
namespace SCM.MiddleWare.Models.Pop
{
    /// <summary>
    /// 报表请求
    /// </summary>
    public class BossReportRequest
    {
        public string oper_type { get; set; }

        public string by_type { get; set; }

        public string time_begin { get; set; }

        public string time_end { get; set; }

        public string item_no { get; set; }

        public string branch_no { get; set; }
    }
}
