/*
 * Contract for decision queries that each take an NPopCondition; the two purchase queries return
 * the same DescisionPurGrossModel type.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.NPop.Descision;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 经营决策服务
    /// </summary>
    public interface IClientDescisionService
    {
        IList<DescisionSaleModel> GetDesSaleData(NPopCondition condition);

        DescisionPurGrossModel GetPurBatchData(NPopCondition condition);

        DescisionPurGrossModel GetPurData(NPopCondition condition);
    }
}
