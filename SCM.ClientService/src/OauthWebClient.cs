/*
 * Wraps two shared HttpClient instances, one to call a web API and one to fetch a QR code image,
 * and blocks on each async call with .Result. GetToken posts the logged-in profile's credentials
 * to /token and stores the parsed OAuthToken in EvmeTorContext.Current.Token. The OAuth get and
 * post methods fetch a token first when none is stored and send it as a Bearer header. On a non-OK
 * reply they refresh the token and retry recursively while a counter lasts. The anonymous methods
 * skip tokens, and every request method catches exceptions, logs them only when debug logging is
 * on, and returns null or an empty string.
 */
using Newtonsoft.Json;
using SCM.ClientService.Config;
using SCM.Core.Base;
using SCM.Core.Log;
using SCM.MiddleWare;
using SCM.MiddleWare.Model;
using SCM.MiddleWare.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace SCM.ClientService
{
    /// <summary>
    /// Static helper over one shared HttpClient for the web service and a separate one for the QR
    /// code image. Token state lives in EvmeTorContext.Current.Token.
    /// </summary>
    public static class OauthWebClient
    {
        /// <summary>
        /// Shared by all API calls; its DefaultRequestHeaders are overwritten by several methods,
        /// so the Authorization header carries over from one call to the next.
        /// </summary>
        private static HttpClient _client;
        private static HttpClient _weixinClient;
        /// <summary>
        /// Holds the parsed error body of the last failed token request; GetToken resets it to null
        /// before each attempt, except when it returns early because there is no profile.
        /// </summary>
        public static ErrorMessage _requestResult;
        static OauthWebClient()
        {
            var handler = new HttpClientHandler();
            handler.AutomaticDecompression = DecompressionMethods.GZip; //自动解压缩
            _client = new HttpClient(handler);
            _weixinClient = new HttpClient();
            _client.BaseAddress = new Uri(ClientConstant.WebApiAddress);
        }

        /// <summary>
        /// On 200 the body becomes the current token; on any other status the token is cleared and
        /// the error body is kept in _requestResult; on an exception the token is cleared and
        /// nothing is stored in _requestResult.
        /// </summary>
        public static void GetToken(string grantType, string refreshToken = null)
        {
            if (BossContext.Current.Profile == null)
            {
                return;//没登录不取Token
            }
            _requestResult = null;
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("grant_type", grantType);
            // Username and password are added only when both AppKey and AppSecret are non-empty;
            // the Basic header below is built in either case.
            if (!string.IsNullOrEmpty(BossContext.Current.Profile.Identity.AppKey) && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.AppSecret))
            {
                dicPost.Add("username", BossContext.Current.Profile.Identity.AppSecret);
                dicPost.Add("password", BossContext.Current.Profile.Identity.Mobile);
            }
            if (!string.IsNullOrEmpty(refreshToken))
            {
                dicPost.Add("refresh_token", refreshToken);
            }
            // Set on the shared client, so this header stays until OAuthPost or OAuthGet replaces
            // it with a Bearer value.
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.ASCII.GetBytes(BossContext.Current.Profile.Identity.AppKey + ":" + BossContext.Current.Profile.Identity.Mobile)));
            _client.DefaultRequestHeaders.Accept.Clear();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                // .Result blocks the calling thread until the response arrives.
                var response = _client.PostAsync("/token", new FormUrlEncodedContent(dicPost)).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    EvmeTorContext.Current.Token = JsonConvert.DeserializeObject<OAuthToken>(response.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    //没成功，应该是用户禁用或不存在了
                    EvmeTorContext.Current.Token = null;
                    _requestResult = JsonConvert.DeserializeObject<ErrorMessage>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    SCM.Core.Log.Logger.Add(new LogData() { Error = e, Message = "获取身份认证信息" });
                }
                EvmeTorContext.Current.Token = null;
            }
        }

        /// <summary>
        /// Does nothing without a stored refresh token; otherwise GetToken replaces or clears the
        /// current token, so callers must check Token again afterwards.
        /// </summary>
        public static void RefreshToken()
        {
            if (EvmeTorContext.Current.Token == null || string.IsNullOrEmpty(EvmeTorContext.Current.Token.RefreshToken))
            {
                return;//没有Token也不用刷新
            }

            GetToken("refresh_token", EvmeTorContext.Current.Token.RefreshToken);
        }

        /// <summary>
        /// retryTimes is shared by ref across the recursive calls: starting at 3, the first failure
        /// leaves 2 and retries, the second leaves 1 and retries, the third leaves 0 and returns
        /// null, so at most three requests are sent.
        /// </summary>
        public static T OAuthPost<T>(string apiurl, object args, ref int retryTimes) where T : class
        {
            string serArgs = JsonConvert.SerializeObject(args);

            // The body is the form encoding of an empty key, that is '=' followed by the
            // URL-encoded JSON.
            Dictionary<string, string> dicPost = new Dictionary<string, string>() { { "", serArgs } };//MVC那里就是从这种post format读入内容的

            string url = apiurl;
            if (!apiurl.StartsWith("/"))
            {
                url = "/" + url;
            }
            try
            {
                //刷新token
                if (EvmeTorContext.Current.Token == null)
                {
                    // If the password grant fails, Token stays null and reading AccessToken below
                    // throws, which the catch turns into a logged null result.
                    GetToken("password");
                }

                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", EvmeTorContext.Current.Token.AccessToken);

                var response = _client.PostAsync(url, new FormUrlEncodedContent(dicPost)).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    retryTimes--;
                    //若不OK，就判断一次Token
                    RefreshToken();
                    // A retry needs a token after the refresh; if the refresh cleared it, control
                    // falls through and the method returns null.
                    if (EvmeTorContext.Current.Token != null && retryTimes > 0)
                    {
                        return OAuthPost<T>(apiurl, args, ref retryTimes);
                    }
                }
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    AddHttpClientRequestLogger(apiurl, "OAuthPost", e);
                }
            }
            return null;
        }

        public static EvmeTorResponse OAuthPost(string apiurl, object args)
        {
             // Starts the shared attempt budget at three.
             int retryTimes=3;
           return OAuthPost<EvmeTorResponse>(apiurl, args, ref retryTimes);
        }

        /// <summary>
        /// Same token, retry and error flow as OAuthPost&lt;T&gt;, using GET with no body.
        /// </summary>
        public static T OAuthGet<T>(string apiurl, ref int retryTimes) where T : class
        {
            try
            {
               var urlPath = apiurl;
                if (!apiurl.StartsWith("/"))
                {
                    urlPath = "/" + urlPath;
                }
                //刷新token
                if (EvmeTorContext.Current.Token == null)
                {
                    GetToken("password");
                }

                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", EvmeTorContext.Current.Token.AccessToken);

                var response = _client.GetAsync(urlPath).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    retryTimes--;
                    //若不OK，就判断一次Token
                    RefreshToken();
                    if (EvmeTorContext.Current.Token != null && retryTimes > 0)
                    {
                        return OAuthGet<T>(apiurl, ref retryTimes);
                    }
                }
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    AddHttpClientRequestLogger(apiurl, "OAuthGet", e);
                }
            }
            return null;
        }

        /// <summary>
        /// 获取api，由于存在访问令牌自动更新问题所以要指定重试次数，避免重试过程中程序出现卡的状态。
        /// </summary>
        public static EvmeTorResponse OAuthGet(string apiurl)
        {
            int retryTimes = 3;
            return OAuthGet<EvmeTorResponse>(apiurl, ref retryTimes);
        }

        /// <summary>
        /// Sets no Authorization header, so the shared client sends whatever header the last call
        /// left; any non-OK status returns null without retry.
        /// </summary>
        public static T AnonymousPost<T>(string apiurl, object args) where T : class
        {
            string jsonArgs = JsonConvert.SerializeObject(args);
            //这里这个“_Client"要和MVC那里一样，不然没法通过
            var serArgs = jsonArgs + ":_Client";
            // Encoded like OAuthPost, with the suffix inside the value: '=' plus the URL-encoded
            // JSON and ':_Client'.
            Dictionary<string, string> dicPost = new Dictionary<string, string>() { { "", serArgs } };
            string url = apiurl;
            if (!apiurl.StartsWith("/"))
            {
                url = "/" + url;
            }
            try
            {
                var response = _client.PostAsync(url, new FormUrlEncodedContent(dicPost)).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    AddHttpClientRequestLogger(apiurl, "AnonymousPost", e);
                }
            }
            return null;
        }

        public static EvmeTorResponse AnonymousPost(string apiurl, object args)
        {
            return AnonymousPost<EvmeTorResponse>(apiurl, args);
        }

        /// <summary>
        /// Unauthenticated GET with the same path handling and null results as
        /// AnonymousPost&lt;T&gt;.
        /// </summary>
        public static T AnonymousGet<T>(string apiurl) where T : class
        {
            string url = apiurl;
            if (!apiurl.StartsWith("/"))
            {
                url = "/" + url;
            }
            try
            {
                var response = _client.GetAsync(url).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    AddHttpClientRequestLogger(apiurl, "AnonymousGet", e);
                }
            }
            return null;
        }

        public static EvmeTorResponse AnonymousGet(string apiurl)
        {
            return AnonymousGet<EvmeTorResponse>(apiurl);
        }

        /// <summary>
        /// Returns the downloaded image as Base64; a non-OK status, an empty body or an exception
        /// all yield string.Empty.
        /// </summary>
        public static string GetWeiXinQrc(string key)
        {
            var url = ClientConstant.Weixin_Qrc_Url + key;

            try
            {
                // Uses the second client, which has no base address and no gzip decompression, so
                // the concatenated URL has to be absolute.
                var response = _weixinClient.GetAsync(url).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var imageData = response.Content.ReadAsByteArrayAsync().Result;
                    if (imageData != null && imageData.Length > 0)
                    {
                        return Convert.ToBase64String(imageData);
                    }
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    SCM.Core.Log.Logger.Add(new LogData() { Error = e, Message = "请求二维码" });
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Records an Error-level entry with the calling method's name and the local time; callers
        /// invoke it only when debug logging is enabled.
        /// </summary>
        private static void AddHttpClientRequestLogger(string apiurl, string methodName, Exception ex)
        {
            SCM.Core.Log.Logger.Add(new LogData()
            {
                LogType = LogType.Error,
                Error = ex,
                Message = "网络服务请求异常",
                MethodName = methodName,
                RecordTime = DateTime.Now
            });
        }

        /// <summary>
        /// Maps the OAuth error fields error and error_description, read from the /token body when
        /// the status is not OK.
        /// </summary>
        public class ErrorMessage
        {
            [JsonProperty("error")]
            public string ErrorType { get; set; }

            [JsonProperty("error_description")]
            public string Description { get; set; }
        }
    }
}
