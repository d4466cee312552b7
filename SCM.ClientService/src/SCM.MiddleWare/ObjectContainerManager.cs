/*
 * Exposes the object container held by the current EvmeTorContext through a single static
 * accessor.
 */
namespace SCM.MiddleWare
{
    /// <summary>
    /// 对象容器管理
    /// </summary>
    public static class ObjectContainerManager
    {
        public static IObjectContainer GetCurrentObjectContainer()
        {
            return EvmeTorContext.Current.Container;
        }
    }
}
