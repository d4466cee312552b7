/*
 * Sends a client message through the pr_bossrpt_sendmsg stored procedure, passing a branch list
 * and the condition's Code. GetBranchesSlice turns the branch code into that list: "-1" expands to
 * all branches, and when isSubstring is set each code is cut to its first len characters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using SCM.Core;
using SCM.Core.Log;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.ProvideServices.NPop;

namespace SCM.ClientService.Services.NPop
{
    public class NPopClientCommonService : ServiceBase, INPopClientCommonService
    {
        public override IList<SCM.MiddleWare.Models.ClientModel.BranchShortItem> GetFilterBranches()
        {
            return BasicBossDataBase.GetPopBranches(DB,OperatorCode);
        }
        #region 访问基础中间层

        public bool SendMessage(NPopCondition condition)
        {
            // With the flag false, the call below takes the untruncated path and sends either the
            // given code or, for "-1", MergedBranchCodes.
            var truncateBranchCodes = false;
            var result = DB.Execute("pr_bossrpt_sendmsg", new
            {
                as_branchlist = truncateBranchCodes ? GetBranchesSlice(condition.BranchCode, true) : GetBranchesSlice(condition.BranchCode,false,2),
                ai_op= condition.Code
            }, commandType: CommandType.StoredProcedure);
            // The count of affected rows from Execute decides the result; zero or a negative count
            // reports false.
            if (result <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 工具
        private string GetBranchesSlice(string branchCode,bool isSubstring=false,int len=2)
        {
            var branchStr = MergedBranchCodes;
            
            if (branchCode == "-1")
            {
                if (!isSubstring)
                {
                    return branchStr;
                }
                IList<string> branches = new List<string>();
                // The prefix path reads from Branches rather than MergedBranchCodes and keeps
                // duplicates, so codes "0101" and "0102" with len 2 give "01,01".
                Branches.ToList().ForEach(b => {
                    if (b.BranchCode.Trim().Length >= 2)
                    {
                        branches.Add(b.BranchCode.Trim().Substring(0, len));
                    }
                    else
                    {
                        branches.Add(b.BranchCode.Trim());
                    }
                });
                
                // Aggregate without a seed throws InvalidOperationException when Branches is
                // empty.
                return branches.Aggregate((s, s1) => s + "," + s1);
            }
            if (!isSubstring)
            {
                return branchCode;
            }
            // A specific code shorter than len is returned whole, so "7" stays "7".
            return branchCode.Length >= len ? branchCode.Substring(0, len) : branchCode;
        }
        #endregion
    }
}
