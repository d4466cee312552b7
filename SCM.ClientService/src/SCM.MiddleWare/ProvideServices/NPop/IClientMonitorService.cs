/*
 * Contract for real-time sales monitoring: a parameterless branch list, and monitor data for an
 * NPopCondition.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.Models.ClientModel.Descision;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 实时销售监控服务
    /// </summary>
    public interface IClientMonitorService
    {
        IList<BranchShortItem> GetBranches();

        MonitorBusinessDataModel GetMonitorData(NPopCondition condition);
    }
}
