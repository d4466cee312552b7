/*
 * One pie slice; lowercase name and value serialize as written.
 */
namespace SCM.MiddleWare.Models.Boss.Kpi
{
    /// <summary>
    /// 饼图数据项
    /// </summary>
    public class TempClass
    {
        public string name { get; set; }

        public decimal value { get; set; }
    }
}
