/*
 * Pairs operating profit rows of item, sale amount and profit with a Total count.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop.Descision
{
    /// <summary>
    /// 经营损益
    /// </summary>
    public class DescisionPurGrossModel
    {
        public List<DescisionPurGrossDetail> Rows { get; set; }

        public int Total { get; set; }
    }
}
