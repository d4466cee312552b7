/*
 * Holds a product operator's id and name as strings.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 产品操作员
    /// </summary>
    public class ProductOperator
    {
        public string OperId { get; set; }

        public string OperName { get; set; }
    }
}
