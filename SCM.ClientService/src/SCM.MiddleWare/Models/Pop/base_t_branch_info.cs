/*
 * Holds branch information as strings: number, name, provice, city, address and telephone.
 */
namespace SCM.MiddleWare.Models.Pop
{
    /// <summary>
    /// 门店信息
    /// </summary>
    public class base_t_branch_info
    {
        public string branch_no { get; set; }

        public string branch_name { get; set; }

        public string provice { get; set; }

        public string city { get; set; }

        public string branch_address { get; set; }

        public string tel { get; set; }
    }
}
