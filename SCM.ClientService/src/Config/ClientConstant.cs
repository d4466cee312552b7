/*
 * Holds two mutable static strings: a web API address, empty until assigned, and a URL prefix.
 */
namespace SCM.ClientService.Config
{
    /// <summary>
    /// 应用程序配置
    /// </summary>
    public sealed class ClientConstant
    {
        public static string WebApiAddress = string.Empty;
        public static string Weixin_Qrc_Url = "https://mp.weixin.qq.com/cgi-bin/showqrcode?ticket=";
    }
}
