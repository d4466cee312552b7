/*
 * Singleton wrapper that exposes the static MAC lookup in EVMETOR.Core.Utils as an instance
 * property. Its one instance is created lazily in Singleton<Computer>.
 */
namespace SCM.Core.Utility
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class Computer
    {
        public static Computer Instance
        {
            get
            {
                if (Singleton<Computer>.Instance == null)
                {
                    Singleton<Computer>.Instance = new Computer();
                }
                return Singleton<Computer>.Instance;
            }
        }

        /// <summary>
        /// 第一块在用网卡的物理地址
        /// </summary>
        public string MacAddress
        {
            // The result is not cached: each read lists the interfaces again and throws when none
            // qualifies.
            get { return EVMETOR.Core.Utils.Computer.GetMacAddress(); }
        }
    }
}
