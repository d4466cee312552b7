/*
 * Reads a JSON update manifest and compares its version with the running assembly's. When the
 * manifest offers a newer version and the caller agrees, it downloads the package into a UserData
 * folder beside the executable, launches it and ends the program. The constructor flags decide
 * whether a found update or a no-update result is announced. Start and End can be replaced; by
 * default they start the downloaded file as a process, and show any failure message before calling
 * Environment.Exit(0).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary>
    /// 检查更新清单 {"Version":"x.y.z.w","Description":"...","Package":"http://.../安装包"}
    /// </summary>
    public class Updater
    {
        private readonly string _manifestUrl;
        private readonly bool _showUpdate;
        private readonly bool _showNoUpdate;

        public Updater(string manifestUrl, bool showUpdate, bool showNoUpdate)
        {
            _manifestUrl = manifestUrl;
            _showUpdate = showUpdate;
            _showNoUpdate = showNoUpdate;
            Start = file => Process.Start(file);
            End = message =>
            {
                if (message != null) MsgBox.Warning(message, "");
                Environment.Exit(0);
            };
        }

        /// <summary>
        /// 启动下载的安装包
        /// </summary>
        public Action<string> Start { get; set; }

        /// <summary>
        /// 结束程序; 更新失败时先提示原因 (message 为 null 时更新已启动)
        /// </summary>
        public Action<string> End { get; set; }

        /// <summary>
        /// 有新版本时调用 onUpdate, 检查失败时调用 onError.
        /// onUpdate 返回 true 时下载并启动新版本的安装包, 然后结束程序 (失败时提示原因后也结束).
        /// </summary>
        public void EnsureNoUpdate(Func<bool> onUpdate, Action<Exception> onError)
        {
            JObject manifest;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    manifest = JObject.Parse(client.DownloadString(_manifestUrl));
                }
                if (new Version(manifest.Value<string>("Version")) <= new Version(AppHelper.GetProductVersion()))
                {
                    if (_showNoUpdate) MsgBox.Information("当前已是最新版本!", "");
                    return;
                }
            }
            catch (Exception ex)
            {
                onError(ex);
                return;
            }
            if (_showUpdate)
                MsgBox.Information(string.Format("发现新版本:{0}\r{1}", manifest.Value<string>("Version"), manifest.Value<string>("Description")), "");
            if (!onUpdate()) return;
            string failure = null;
            try
            {
                var package = new Uri(manifest.Value<string>("Package"));
                var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData");
                Directory.CreateDirectory(folder);
                // The file name comes from the package URL's path, so a Package ending in
                // setup.exe is saved as UserData/setup.exe.
                var file = Path.Combine(folder, Path.GetFileName(package.LocalPath));
                using (var client = new WebClient())
                {
                    client.DownloadFile(package, file);
                }
                Start(file);
            }
            catch (Exception ex)
            {
                failure = string.Format("新版本更新失败:{0}\r程序将会退出,请稍后重试!", ex.Message);
            }
            // End runs whether or not the update worked: with null after Start, or with the
            // failure text.
            End(failure);
        }
    }
}
