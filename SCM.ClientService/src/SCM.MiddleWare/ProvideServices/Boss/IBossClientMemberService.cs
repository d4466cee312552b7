/*
 * Contract for member queries. Every method takes the same branch, data type and begin/end date
 * strings, and returns a list of the model for one kind of member figure. The branch comes first
 * here, while the KPI service puts the data type first.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 会员服务
    /// </summary>
    public interface IBossClientMemberService
    {
        List<MemberDiscountModel> GetMemberDiscountData(string branchNo, int dataType, string beginDate, string endDate);

        List<MembersRechargeModel> GetMembersRechargeData(string branchNo, int dataType, string beginDate, string endDate);

        List<MembersPayModel> GetMembersPayData(string branchNo, int dataType, string beginDate, string endDate);

        List<ActiveMemberModel> GetActiveMemberData(string branchNo, int dataType, string beginDate, string endDate);

        List<SleepingMemberModel> GetSleepingMemberData(string branchNo, int dataType, string beginDate, string endDate);

        List<CouponStatisticsModel> GetCouponStatisticsData(string branchNo, int dataType, string beginDate, string endDate);
    }
}
