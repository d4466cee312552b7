/*
 * Bundles a pie and a bar; lowercase names serialize as written.
 */
namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 饼图与柱状图
    /// </summary>
    public class PieAndBarModel
    {
        public PieModel pie { get; set; }

        public BarModel bar { get; set; }
    }
}
