/*
 * Holds member statistics: the member and new-member counts are integers, while their amounts and
 * rates are kept as strings rather than numbers.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员统计(pr_rpt_mobile_member_query)
    /// </summary>
    public class MemberStatistics
    {
        public int vipCount { get; set; }

        public int NewVipCount { get; set; }

        public string VipAmount { get; set; }

        public string NewVipAmount { get; set; }

        public string VipRate { get; set; }

        public string NewVipRate { get; set; }
    }
}
