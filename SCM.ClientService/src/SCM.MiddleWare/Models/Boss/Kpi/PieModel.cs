/*
 * Holds the pie's legend labels and its name and value slices as TempClass items.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 饼图
    /// </summary>
    public class PieModel
    {
        public List<string> LegendData { get; set; }

        public List<TempClass> SeriesData { get; set; }
    }
}
