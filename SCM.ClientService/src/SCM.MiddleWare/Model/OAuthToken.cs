/*
 * Json.NET maps the access_token and refresh_token JSON fields onto these properties.
 */
using Newtonsoft.Json;

namespace SCM.MiddleWare.Model
{
    /// <summary>
    /// 访问令牌
    /// </summary>
    public class OAuthToken
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
