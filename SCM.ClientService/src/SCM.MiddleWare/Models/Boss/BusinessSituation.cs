/*
 * Totals row with a time and counts. PayAmout is a string, so arithmetic first needs a conversion
 * such as TryDec.
 */
using System;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 在座情况(pr_rpt_mobile_sale_total)
    /// </summary>
    public class BusinessSituation
    {
        public DateTime BusinessTime { get; set; }

        public int Tabcounts { get; set; }

        public int Platforms { get; set; }

        public int Persons { get; set; }

        public string PayAmout { get; set; }
    }
}
