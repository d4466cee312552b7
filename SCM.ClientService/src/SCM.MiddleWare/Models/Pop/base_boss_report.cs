/*
 * Holds one summary report row that combines fields for time period, payment way, item number,
 * name, size and class, stock quantity, daily, weekly and monthly sale quantities, and branch,
 * plus the num and amt decimals.
 */
namespace SCM.MiddleWare.Models.Pop
{
    /// <summary>
    /// 汇总报表数据行
    /// </summary>
    public class base_boss_report
    {
        public decimal num { get; set; }

        public string time_quantum { get; set; }

        public string pay_way { get; set; }

        public string pay_name { get; set; }

        public string item_name { get; set; }

        public string item_size { get; set; }

        public string item_no { get; set; }

        public decimal stock_qty { get; set; }

        public decimal day_saleqty { get; set; }

        public decimal week_saleqty { get; set; }

        public decimal month_saleqty { get; set; }

        public string branch_no { get; set; }

        public string branch_name { get; set; }

        public decimal amt { get; set; }

        public string item_clsno { get; set; }

        public string item_clsname { get; set; }
    }
}
