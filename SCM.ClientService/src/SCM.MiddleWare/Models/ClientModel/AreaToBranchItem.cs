/*
 * Builds a two-level option tree from areas to branches: each area has a value, a label and child
 * branch options, and a branch option has no children.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 区域及其门店
    /// </summary>
    public class AreaToBranchItem
    {
        public string value { get; set; }

        public string label { get; set; }

        public List<BranchItem> children { get; set; }
    }

    /// <summary>
    /// 门店选项
    /// </summary>
    public class BranchItem
    {
        public string value { get; set; }

        public string label { get; set; }
    }
}
