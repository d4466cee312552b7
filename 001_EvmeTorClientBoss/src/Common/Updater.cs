using System;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary>
    /// 检查更新清单 {"Version":"x.y.z.w","Description":"..."}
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
        }

        /// <summary>
        /// 有新版本时调用 onUpdate, 检查失败时调用 onError.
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
                if (new Version(manifest.Value<string>("Version")) <= new Version(AppHelper.GetProdctionVersion()))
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
            onUpdate();
        }
    }
}
