/*
 * Single-method contract that sends a message described by an NPopCondition and returns a success
 * flag.
 */
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// NPop公共服务
    /// </summary>
    public interface INPopClientCommonService
    {
        bool SendMessage(NPopCondition condition);
    }
}
