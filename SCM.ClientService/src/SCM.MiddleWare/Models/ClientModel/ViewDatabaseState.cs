/*
 * Enumerates shop database states. Normal equals OK, and both Fault and Disabled equal Error, so
 * aliases of the same value cannot be told apart.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 门店数据库状态;默认值(未验证)既非OK也非Error
    /// </summary>
    public enum ViewDatabaseState
    {
        OK = 1,

        Normal = OK,

        Error = 2,

        Fault = Error,

        Disabled = Error
    }
}
