/*
 * Holds bar values and their Y-axis labels as two separate lists.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 柱状图
    /// </summary>
    public class BarModel
    {
        public List<decimal> SeriesData { get; set; }

        public List<string> YAxisData { get; set; }
    }
}
