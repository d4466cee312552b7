/*
 * Contract for report queries. GetReportData and GetBranchData take a BossReportRequest, while the
 * other two list methods take raw string and DateTime arguments. The two Row methods each map one
 * DataRow to one model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SCM.MiddleWare.Models.Pop;

namespace SCM.MiddleWare.ProvideServices.Pop
{
    /// <summary>
    /// Pop报表服务
    /// </summary>
    public interface IClientPopService
    {
        IList<base_boss_report> GetReportData(BossReportRequest req);

        List<base_boss_report> pr_wxsf_bossrpt(string oper_type, string by_type, DateTime time_begin, DateTime time_end, string item_no, string branch_no);

        base_boss_report RowToBossRpt(DataRow row);

        IList<base_t_branch_info> GetBranchData(BossReportRequest req);

        base_t_branch_info RowToBranch(DataRow row);

        List<base_t_branch_info> GetBranchDt(string oper_type, string branch_no);
    }
}
