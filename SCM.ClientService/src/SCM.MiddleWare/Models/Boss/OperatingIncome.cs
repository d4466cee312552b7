/*
 * Holds operating income figures: a nullable decimal income, person and sheet counts, and two
 * averages (AvgAmout, AvgSheetPrice) that are kept as strings.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 营业收入(pr_rpt_mobile_sale_income)
    /// </summary>
    public class OperatingIncome
    {
        public decimal? OperateIncome { get; set; }

        public int Persons { get; set; }

        public int Sheets { get; set; }

        public string AvgAmout { get; set; }

        public string AvgSheetPrice { get; set; }
    }
}
