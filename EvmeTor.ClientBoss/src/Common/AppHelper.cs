using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary>
    /// 程序辅助方法
    /// </summary>
    public static class AppHelper
    {
        /// <summary>
        /// 程序图标
        /// </summary>
        public static Icon GetOkSysIcon()
        {
            return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// 程序版本号 (x.y.z.w)
        /// </summary>
        public static string GetProductVersion()
        {
            return typeof(AppHelper).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// 更新程序: 读取 UpdateManifestUrl 指向的更新清单.
        /// </summary>
        /// <param name="showUpdate">发现新版本时提示</param>
        /// <param name="showNoUpdate">没有新版本时也提示</param>
        public static Updater GetUpdater(bool showUpdate, bool showNoUpdate)
        {
            return new Updater(ConfigurationManager.AppSettings["UpdateManifestUrl"], showUpdate, showNoUpdate);
        }
    }
}
