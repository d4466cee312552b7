/*
 * Holds one process-wide context created when the type initializes. Container and Token start null
 * and must be assigned before use.
 */
using SCM.MiddleWare.Model;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 运行上下文:对象容器和访问令牌
    /// </summary>
    public class EvmeTorContext
    {
        private static readonly EvmeTorContext _current = new EvmeTorContext();

        public static EvmeTorContext Current
        {
            get { return _current; }
        }

        public IObjectContainer Container { get; set; }

        public OAuthToken Token { get; set; }
    }
}
