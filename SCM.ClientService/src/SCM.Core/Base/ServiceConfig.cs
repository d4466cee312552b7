/*
 * Holds the process-wide settings. The shared instance lives in Singleton<ServiceConfig> and is
 * created with empty values on first access to Current.
 */
using SCM.Core.Utility;

namespace SCM.Core.Base
{
    /// <summary>
    /// 服务配置
    /// </summary>
    public class ServiceConfig
    {
        /// <summary>
        /// 是否记录调试日志
        /// </summary>
        public bool EnableDebugLog { get; set; }

        /// <summary>
        /// 默认数据库连接
        /// </summary>
        public string ConnectionString { get; set; }

        public static ServiceConfig Current
        {
            get
            {
                // If Singleton<ServiceConfig>.Instance was assigned earlier, Current returns that
                // object instead of creating one.
                if (Singleton<ServiceConfig>.Instance == null)
                {
                    Singleton<ServiceConfig>.Instance = new ServiceConfig();
                }
                return Singleton<ServiceConfig>.Instance;
            }
        }
    }
}
