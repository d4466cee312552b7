/*
 * Wraps BackDishModel rows with a Total count; Rows stays null until assigned.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 退菜/赠送查询
    /// </summary>
    public class BackDishQueryModel
    {
        public int Total { get; set; }

        public List<BackDishModel> Rows { get; set; }
    }
}
