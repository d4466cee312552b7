/*
 * Holds a branch's code and name, the number and name of its area, and the IsCenter flag.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 门店
    /// </summary>
    public class BranchShortItem
    {
        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public string AreaNo { get; set; }

        public string AreaName { get; set; }

        public bool IsCenter { get; set; }
    }
}
