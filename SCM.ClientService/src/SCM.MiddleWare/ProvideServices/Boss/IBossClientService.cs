/*
 * Contract for the boss portal home page: a branch list chosen by an int type, plus KPI, member
 * and monitor models per branch. The KPI and member queries also take a date type string and an
 * operator code.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss.Portal;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 老板管家首页服务
    /// </summary>
    public interface IBossClientService
    {
        IList<AreaToBranchItem> GetBranches(int type);

        PortalKpiModel GetKpiData(string dateType, string branchNo, string opercode);

        PortalVipModel GetVipData(string dateType, string branchNo, string opercode);

        PortalMonitorModel GetMonitorData(string branchNo);
    }
}
