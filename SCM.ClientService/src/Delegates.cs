/*
 * Declares two parameterless, void-returning delegate types used as callback signatures.
 */
using SCM.Core.Utility;
using SCM.MiddleWare;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.ClientService
{
    public delegate void AlertDialogMessageHandle();

    /// <summary>
    /// 刷新委托
    /// </summary>
    public delegate void RefreshCallBackHandle();
}
