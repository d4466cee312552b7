// Stand-in for the cloud web API that SCM.ClientService.OauthWebClient calls (/token and
// api/clients/*), for its SMS sender (codes printed on the console), for WeChat (QR image of a
// ticket and the binding of a WeChat user that scans it) and for the update server's manifest.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CloudApi
{
    public class CloudServer
    {
        private const int Success = 200, ServerError = 500;
        private static readonly string[] Products = { "okdhv15", "okonlyv12", "okjdv17", "okjkv13" };

        private readonly HttpListener _listener = new HttpListener();
        private readonly Random _random = new Random();
        private readonly Dictionary<string, Func<JToken, object>> _anonymous;
        private readonly Dictionary<string, Func<JToken, object>> _provider;

        public int Port { get; private set; }
        public string StateFile { get; private set; }
        public CloudState State { get; private set; }
        /// <summary>The newest version the update manifest names.</summary>
        public string Version { get; set; }
        /// <summary>The update package the manifest names (served at /update/its name); none: 404.</summary>
        public string PackageFile { get; set; }
        /// <summary>Lifetime of an access token; refresh tokens live until used or revoked.</summary>
        public int TokenSeconds { get; set; }
        public Action<string> Log { get; set; }

        public CloudServer(int port, string stateFile, string version = "1.0.0.0", int tokenSeconds = 1800)
        {
            Port = port;
            StateFile = stateFile;
            Version = version;
            TokenSeconds = tokenSeconds;
            Log = Console.WriteLine;
            State = CloudState.Load(stateFile);
            _anonymous = new Dictionary<string, Func<JToken, object>>
            {
                { "login", Login }, { "registv1", Regist }, { "validcode", ValidCode },
            };
            _provider = new Dictionary<string, Func<JToken, object>>
            {
                { "downloadclientdata", DownloadClientData }, { "downaccount", DownAccount }, { "rmshop", RemoveShop },
                { "loginoutclient", LoginOutClient }, { "requestqrc", RequestQrc }, { "updateshop", UpdateShop },
                { "refreshwcf", RefreshWcf }, { "updateuseraccount", UpdateUserAccount }, { "downwechatusers", DownWeChatUsers },
                { "updatewechatuser", UpdateWeChatUser }, { "updateusercode", UpdateUserCode }, { "removewechatuser", RemoveWeChatUser },
                { "supportp", SupportProduct }, { "heartbeat", HeartBeat },
            };
        }

        public void Start()
        {
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            _listener.Start();
            Task.Factory.StartNew(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); }
                    catch { break; }
                    Task.Factory.StartNew(() => Handle(ctx));
                }
            }, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            _listener.Close();
        }

        /// <summary>Makes every access token expire now (their refresh tokens stay valid).</summary>
        public void ExpireTokens()
        {
            lock (State)
            {
                State.Tokens.ForEach(t => t.Expires = DateTime.Now.AddSeconds(-1));
                State.Save(StateFile);
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var request = ctx.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            int status = 200;
            object reply;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var name = path.Substring(path.LastIndexOf('/') + 1);
                if (path == "/token")
                {
                    reply = IssueToken(request.Headers["Authorization"], body, out status);
                }
                else if (path == "/api/clients/client/chkremoting")
                {
                    reply = CheckRemoting(ParseArgument(body));
                }
                else if (path.StartsWith("/api/clients/client/") && _anonymous.ContainsKey(name))
                {
                    lock (State)
                    {
                        reply = _anonymous[name](ParseArgument(body));
                        State.Save(StateFile);
                    }
                }
                else if (path.StartsWith("/api/clients/provider/") && _provider.ContainsKey(name))
                {
                    lock (State)
                    {
                        if (FindToken(request.Headers["Authorization"]) == null)
                        {
                            status = 401;
                            reply = new { Message = "Authorization has been denied for this request." };
                        }
                        else
                        {
                            reply = _provider[name](ParseArgument(body));
                            State.Save(StateFile);
                        }
                    }
                }
                else if (path == "/showqrcode")
                {
                    var png = QrImage(request.QueryString["ticket"]);
                    if (png != null)
                    {
                        Write(ctx, 200, "image/png", png);
                        Log(string.Format("{0} {1} -> 200 image/png", request.HttpMethod, request.RawUrl));
                        return;
                    }
                    status = 404;
                    reply = new { Message = "invalid ticket" };
                }
                else if (path == "/update/manifest.json")
                {
                    reply = new { Version = Version, Description = "老板助手 " + Version, Package = string.Format("http://127.0.0.1:{0}/update/{1}", Port, PackageName()) };
                }
                else if (path == "/update/" + PackageName().ToLowerInvariant() && File.Exists(PackageFile ?? ""))
                {
                    Write(ctx, 200, "application/octet-stream", File.ReadAllBytes(PackageFile));
                    Log(string.Format("{0} {1} -> 200 {2}", request.HttpMethod, request.RawUrl, PackageFile));
                    return;
                }
                else if (path == "/wechat/scan")
                {
                    lock (State)
                    {
                        reply = Scan(request.QueryString["ticket"], request.QueryString["name"], request.QueryString["mobile"]);
                        State.Save(StateFile);
                    }
                }
                else
                {
                    status = 404;
                    reply = new { Message = "No HTTP resource was found that matches the request URI." };
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = new { Message = "An error has occurred.", ExceptionMessage = ex.Message };
            }
            var json = JsonConvert.SerializeObject(reply);
            Log(string.Format("{0} {1} -> {2} {3}", request.HttpMethod, request.RawUrl, status, json.Length > 160 ? json.Substring(0, 160) + "..." : json));
            Write(ctx, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
        }

        private string PackageName()
        {
            return PackageFile == null ? "setup.exe" : Path.GetFileName(PackageFile);
        }

        private static void Write(HttpListenerContext ctx, int status, string contentType, byte[] data)
        {
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // the caller went away
            }
        }

        /// <summary>
        /// OauthWebClient posts form bodies with an empty key: "=" plus the URL-encoded JSON, which
        /// the anonymous calls end with ":_Client".
        /// </summary>
        private static JToken ParseArgument(string body)
        {
            if (body.StartsWith("=")) body = body.Substring(1);
            body = WebUtility.UrlDecode(body);
            if (body.EndsWith(":_Client")) body = body.Substring(0, body.Length - ":_Client".Length);
            return string.IsNullOrWhiteSpace(body) ? JValue.CreateNull() : JToken.Parse(body);
        }

        private static string Str(JToken arg, string name = null)
        {
            if (name != null)
            {
                arg = (arg as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);
            }
            if (arg == null || arg.Type == JTokenType.Null) return string.Empty;
            return arg.Type == JTokenType.String ? (string)arg : arg.ToString(Formatting.None);
        }

        private static object Ok(object data, string message)
        {
            return new { Code = Success, Message = message, Data = data };
        }

        private static object Fail(string message)
        {
            return new { Code = ServerError, Message = message, Data = (object)null };
        }

        private string Random(string chars, int length)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < length; i++) sb.Append(chars[_random.Next(chars.Length)]);
            return sb.ToString();
        }

        private string Hex(int length)
        {
            return Random("0123456789abcdef", length);
        }

        #region /token

        private object IssueToken(string authorization, string body, out int status)
        {
            var form = System.Web.HttpUtility.ParseQueryString(body);
            string appKey = string.Empty, mobile = string.Empty;
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                var pair = Encoding.ASCII.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                appKey = pair.Substring(0, Math.Max(0, pair.IndexOf(':')));
                mobile = pair.Substring(pair.IndexOf(':') + 1);
            }
            status = 400;
            lock (State)
            {
                var account = State.Accounts.FirstOrDefault(a => !string.IsNullOrEmpty(appKey) && a.AppKey == appKey);
                var grant = form["grant_type"];
                if (grant == "password")
                {
                    if (account == null || account.Mobile != mobile || account.AppSecret != form["username"] || account.Mobile != form["password"])
                    {
                        return new { error = "invalid_grant", error_description = "用户不存在或已被禁用" };
                    }
                }
                else if (grant == "refresh_token")
                {
                    var old = State.Tokens.FirstOrDefault(t => t.RefreshToken == form["refresh_token"]);
                    if (account == null || old == null || old.AccountId != account.Id)
                    {
                        return new { error = "invalid_grant", error_description = "刷新令牌无效" };
                    }
                    State.Tokens.Remove(old);
                }
                else
                {
                    return new { error = "unsupported_grant_type", error_description = "不支持的授权类型" };
                }
                var token = new Token
                {
                    AccessToken = Hex(48),
                    RefreshToken = Hex(32),
                    AccountId = account.Id,
                    Expires = DateTime.Now.AddSeconds(TokenSeconds)
                };
                State.Tokens.Add(token);
                State.Save(StateFile);
                status = 200;
                return new
                {
                    access_token = token.AccessToken,
                    token_type = "bearer",
                    expires_in = TokenSeconds,
                    refresh_token = token.RefreshToken,
                    userName = account.Mobile
                };
            }
        }

        private Token FindToken(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            var value = authorization.Substring(7).Trim();
            return State.Tokens.FirstOrDefault(t => t.AccessToken == value && t.Expires > DateTime.Now);
        }

        #endregion

        #region api/clients/client (anonymous)

        /// <summary>The name of a ValidCodeType sent as its number or its name.</summary>
        private static string CodeType(JToken type)
        {
            if (type == null) return string.Empty;
            return type.Type == JTokenType.Integer ? Enum.GetName(typeof(SCM.MiddleWare.Models.ValidCodeType), (int)type) : (string)type;
        }

        private bool CheckCode(string phone, string type, string code)
        {
            var match = State.SmsCodes.FirstOrDefault(c => c.Phone == phone && c.Type == type && c.Code == code && c.Time > DateTime.Now.AddMinutes(-10));
            if (match == null || string.IsNullOrEmpty(code)) return false;
            State.SmsCodes.Remove(match);
            return true;
        }

        private object ValidCode(JToken arg)
        {
            var phone = Str(arg, "Phone");
            var type = CodeType((arg as JObject)?.GetValue("Type", StringComparison.OrdinalIgnoreCase));
            if (!Regex.IsMatch(phone, @"^1\d{10}$"))
            {
                return Fail("手机号码格式不正确");
            }
            if (type == "Login" && !State.Accounts.Any(a => a.Mobile == phone))
            {
                return Fail("该手机号码尚未注册");
            }
            if (type == "AccountChanged" && State.Accounts.Any(a => a.Mobile == phone))
            {
                return Fail("该手机号码已被使用");
            }
            var code = Random("0123456789", type == "Login" ? 4 : 6);
            State.SmsCodes.RemoveAll(c => c.Phone == phone && c.Type == type);
            State.SmsCodes.Add(new SmsCode { Phone = phone, Type = type, Code = code, OldPhone = Str(arg, "OldPhone"), Time = DateTime.Now });
            Log(string.Format("[SMS] to {0} ({1}): {2}", phone, type, code));
            return Ok(null, "验证码已发送");
        }

        private object Login(JToken arg)
        {
            var mobile = Str(arg, "Account");
            var smsCode = Str(arg, "SMSCode");
            var account = State.Accounts.FirstOrDefault(a => a.Mobile == mobile);
            if (!string.IsNullOrEmpty(smsCode))
            {
                if (account == null) return Fail("该手机号码尚未注册");
                if (!CheckCode(mobile, "Login", smsCode)) return Fail("验证码错误或已过期");
            }
            else if (account == null || !string.Equals(account.Pwd, Str(arg, "Pwd"), StringComparison.OrdinalIgnoreCase))
            {
                return Fail("账号或密码错误");
            }
            return Ok(new { ClientId = account.Id, AppId = account.AppKey, account.AppSecret, Acc = account.Mobile, account.UName }, "登录成功");
        }

        private object Regist(JToken arg)
        {
            Account account;
            var clientId = Str(arg, "ClientId");
            if ((bool?)arg["IsInnerRegist"] == true && !string.IsNullOrEmpty(clientId))
            {
                account = State.Accounts.FirstOrDefault(a => a.Id == clientId);
                if (account == null) return Fail("账套不存在");
            }
            else
            {
                var mobile = Str(arg, "Mobile");
                if (!CheckCode(mobile, "Regist", Str(arg, "ValidCode"))) return Fail("验证码错误或已过期");
                account = State.Accounts.FirstOrDefault(a => a.Mobile == mobile);
                if (account == null)
                {
                    account = new Account
                    {
                        Id = Guid.NewGuid().ToString("N"),
                        Mobile = mobile,
                        UName = mobile,
                        Pwd = Str(arg, "Pwd"),
                        AppKey = Hex(16),
                        AppSecret = Hex(32),
                        CreateTime = DateTime.Now
                    };
                    State.Accounts.Add(account);
                }
                else if (!string.Equals(account.Pwd, Str(arg, "Pwd"), StringComparison.OrdinalIgnoreCase))
                {
                    return Fail("该手机号码已注册,账套密码不正确");
                }
            }
            var productCode = Str(arg, "ProductCode");
            if (!Products.Contains(productCode)) return Fail("暂不支持该产品");
            var merchantId = Str(arg, "MerchantId");
            var merchant = State.Merchants.FirstOrDefault(m => !string.IsNullOrEmpty(merchantId) && m.MerchantId == merchantId);
            if (merchant != null && !string.IsNullOrEmpty(merchant.ClientId) && merchant.ClientId != account.Id)
            {
                return Fail("该商家已注册在其他账套下");
            }
            if (merchant == null)
            {
                var code = Str(arg, "MerchantCode");
                merchant = new Merchant
                {
                    MerchantId = Guid.NewGuid().ToString("N"),
                    MerchantCode = string.IsNullOrEmpty(code) ? (State.NextMerchantCode++).ToString() : code,
                    InviteCode = Random("ABCDEFGHJKLMNPQRSTUVWXYZ23456789", 6),
                    MerchantExpiredTime = DateTime.Now.Date.AddYears(1),
                    UserCount = 10
                };
                NewTicket(merchant);
                State.Merchants.Add(merchant);
            }
            merchant.ClientId = account.Id;
            merchant.ProductCode = productCode;
            SetShop(merchant, arg);
            Log(string.Format("[REGIST] shop {0} ({1}) of account {2}", merchant.MerchantName, merchant.MerchantId, account.Mobile));
            return Ok(new
            {
                merchant.MerchantName,
                merchant.InviteCode,
                account.AppKey,
                account.AppSecret,
                merchant.MerchantCode,
                merchant.ProductCode,
                merchant.MerchantId,
                AccountId = account.Id,
                Account = account.Mobile,
                ExpiredTime = merchant.MerchantExpiredTime
            }, "注册成功");
        }

        /// <summary>The fields of a ClientJsonShop that registv1 and updateShop store.</summary>
        private static void SetShop(Merchant merchant, JToken shop)
        {
            merchant.MerchantName = Str(shop, "MerchantName");
            merchant.Address = Str(shop, "Address");
            merchant.ConnectionStr = Str(shop, "ProductionConnection");
            merchant.DataSource = Str(shop, "DataSource");
            merchant.DataBaseName = Str(shop, "DataBaseName");
            merchant.WcfAddress = Str(shop, "RemotingAddress");
            merchant.ShopVer = Str(shop, "ShopVer");
        }

        /// <summary>Really requests the callback address the client gives (its GET remote/invoke).</summary>
        private object CheckRemoting(JToken arg)
        {
            var address = Str(arg);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(address);
                request.Timeout = 3000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    var text = reader.ReadToEnd();
                    var message = JObject.Parse(text).Value<string>("Message");
                    return string.IsNullOrEmpty(message) ? Fail("回调地址应答无效:" + text) : Ok(null, message);
                }
            }
            catch (Exception ex)
            {
                return Fail(string.Format("回调地址{0}无法访问:{1}", address, ex.Message));
            }
        }

        #endregion

        #region api/clients/provider (Bearer)

        private Account FindAccount(string id)
        {
            return State.Accounts.FirstOrDefault(a => a.Id == id);
        }

        private Merchant FindMerchant(string id)
        {
            return State.Merchants.FirstOrDefault(m => m.MerchantId == id);
        }

        private object DownloadClientData(JToken arg)
        {
            var clientId = Str(arg);
            return Ok(State.Merchants.Where(m => m.ClientId == clientId).Select(m => new
            {
                m.MerchantId,
                m.MerchantCode,
                m.MerchantName,
                m.Address,
                m.ClientId,
                m.ProductCode,
                m.ConnectionStr,
                m.WcfAddress,
                m.InviteCode,
                m.Qrc,
                m.QrcExpiredTime,
                m.MerchantExpiredTime,
                m.UserCount
            }).ToList(), "下载成功");
        }

        private object DownAccount(JToken arg)
        {
            var account = FindAccount(Str(arg, "ClientId"));
            if (account == null) return Fail("账套不存在");
            return Ok(new { account.Id, account.AppKey, account.AppSecret, account.Mobile, account.UName }, "下载成功");
        }

        private object RemoveShop(JToken arg)
        {
            var clientId = Str(arg, "ClientId");
            var merchant = FindMerchant(Str(arg, "ShopId"));
            if (merchant == null || merchant.ClientId != clientId) return Fail("账套下不存在该商家");
            merchant.ClientId = string.Empty;
            return Ok(null, "移除成功");
        }

        private object LoginOutClient(JToken arg)
        {
            var clientId = Str(arg);
            State.Tokens.RemoveAll(t => t.AccountId == clientId);
            return Ok(null, "注销成功");
        }

        private void NewTicket(Merchant merchant)
        {
            merchant.Qrc = "gQ" + Random("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", 30);
            merchant.QrcExpiredTime = DateTime.Now.AddDays(30);
        }

        private object RequestQrc(JToken arg)
        {
            var merchant = FindMerchant(Str(arg));
            if (merchant == null) return Fail("商家不存在");
            NewTicket(merchant);
            return Ok(new { Qrc = merchant.Qrc, ExpiredTime = merchant.QrcExpiredTime }, "二维码已刷新");
        }

        private object UpdateShop(JToken arg)
        {
            var merchant = FindMerchant(Str(arg, "MerchantId"));
            if (merchant == null) return Fail("商家不存在");
            SetShop(merchant, arg);
            return Ok(null, "更新成功");
        }

        private object RefreshWcf(JToken arg)
        {
            var account = FindAccount(Str(arg, "ClientId"));
            if (account == null) return Fail("账套不存在");
            var address = Str(arg, "RemotingAddress");
            var shopIds = (arg["ShopIds"] as JArray ?? new JArray()).Select(s => (string)s).ToList();
            account.RemotingAddress = address;
            State.Merchants.Where(m => m.ClientId == account.Id && shopIds.Contains(m.MerchantId)).ToList().ForEach(m =>
            {
                m.WcfAddress = address;
                m.ShopVer = Str(arg, "ShopVer");
            });
            return Ok(null, "回调地址已更新");
        }

        private object UpdateUserAccount(JToken arg)
        {
            var account = FindAccount(Str(arg, "ClientId"));
            if (account == null) return Fail("账套不存在");
            var mobile = Str(arg, "Mobile");
            var oldMobile = Str(arg, "OldMobile");
            if (string.IsNullOrEmpty(oldMobile))
            {
                if (!CheckCode(mobile, "AccountModify", Str(arg, "ValidCode"))) return Fail("验证码错误或已过期");
                account.UName = Str(arg, "Name");
                if (!string.IsNullOrEmpty(Str(arg, "Pwd"))) account.Pwd = Str(arg, "Pwd");
            }
            else
            {
                if (oldMobile != account.Mobile) return Fail("原账套手机号码不正确");
                if (State.Accounts.Any(a => a.Mobile == mobile)) return Fail("该手机号码已被使用");
                if (!CheckCode(mobile, "AccountChanged", Str(arg, "ValidCode"))) return Fail("验证码错误或已过期");
                account.Mobile = mobile;
            }
            return Ok(null, "更新成功");
        }

        private object DownWeChatUsers(JToken arg)
        {
            var shops = State.Merchants.Where(m => m.ClientId == Str(arg)).Select(m => m.MerchantId).ToList();
            return Ok(State.WeChatUsers.Where(u => shops.Contains(u.ShopId))
                .Select(u => new { u.OpenId, u.ShopId, MerchantId = u.ShopId, u.ShopName, u.ProductCode, u.Name, u.Mobile, u.IsEnabled, u.CreateTime, u.SysRoleCode }).ToList(), "下载成功");
        }

        /// <summary>The user by OpenId (or UserId), on the shop named by ShopId/MerchantId when given.</summary>
        private WeChatUser FindUser(JToken arg)
        {
            var userId = Str(arg, "UserId") == string.Empty ? Str(arg, "OpenId") : Str(arg, "UserId");
            var shopId = Str(arg, "ShopId") == string.Empty ? Str(arg, "MerchantId") : Str(arg, "ShopId");
            return State.WeChatUsers.FirstOrDefault(u => u.OpenId == userId && (shopId == string.Empty || u.ShopId == shopId));
        }

        private object UpdateWeChatUser(JToken arg)
        {
            var user = FindUser(arg);
            if (user == null) return Fail("微信用户不存在");
            user.IsEnabled = (bool?)arg["IsEnable"] == true ? "1" : "0";
            return Ok(null, "更新成功");
        }

        private object UpdateUserCode(JToken arg)
        {
            var user = FindUser(arg);
            if (user == null) return Fail("微信用户不存在");
            user.SysRoleCode = Str(arg, "SysRoleCode");
            return Ok(null, "更新成功");
        }

        private object RemoveWeChatUser(JToken arg)
        {
            var user = FindUser(arg);
            if (user == null) return Fail("微信用户不存在");
            State.WeChatUsers.Remove(user);
            return Ok(null, "删除成功");
        }

        private object SupportProduct(JToken arg)
        {
            return Products.Contains(Str(arg)) ? Ok(null, "支持该产品") : Fail("暂不支持该产品");
        }

        private object HeartBeat(JToken arg)
        {
            var providerId = Str(arg, "ProviderId");
            var mac = Str(arg, "Mac");
            var beat = State.HeartBeats.FirstOrDefault(h => h.ProviderId == providerId && h.Mac == mac);
            if (beat == null)
            {
                beat = new HeartBeat { ProviderId = providerId, Mac = mac, First = DateTime.Now };
                State.HeartBeats.Add(beat);
            }
            beat.Last = DateTime.Now;
            beat.Count++;
            Log(string.Format("[HEARTBEAT] {0} {1} #{2}", providerId, mac, beat.Count));
            return Ok(null, "OK");
        }

        #endregion

        #region WeChat

        /// <summary>The QR code of a ticket: it holds the address whose request binds the scanner.</summary>
        private byte[] QrImage(string ticket)
        {
            lock (State)
            {
                if (string.IsNullOrEmpty(ticket) || !State.Merchants.Any(m => m.Qrc == ticket)) return null;
            }
            // A WeChat QR code is resolved by WeChat itself when scanned. This image instead holds
            // a local URL, and a plain GET to it binds the user.
            var text = string.Format("http://127.0.0.1:{0}/wechat/scan?ticket={1}", Port, ticket);
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                return new PngByteQRCode(data).GetGraphic(6);
            }
        }

        /// <summary>A WeChat user scanning a shop's QR code: binds a new user to that shop.</summary>
        private object Scan(string ticket, string name, string mobile)
        {
            var merchant = State.Merchants.FirstOrDefault(m => !string.IsNullOrEmpty(ticket) && m.Qrc == ticket && !string.IsNullOrEmpty(m.ClientId));
            if (merchant == null || merchant.QrcExpiredTime < DateTime.Now) return Fail("二维码无效或已过期");
            var users = State.WeChatUsers.Where(u => u.ShopId == merchant.MerchantId).ToList();
            if (!string.IsNullOrEmpty(mobile) && users.Any(u => u.Mobile == mobile)) return Fail("该微信用户已绑定此商家");
            if (users.Count >= merchant.UserCount) return Fail("该商家的微信用户已满");
            var same = State.WeChatUsers.FirstOrDefault(u => !string.IsNullOrEmpty(mobile) && u.Mobile == mobile);
            var user = new WeChatUser
            {
                OpenId = same != null ? same.OpenId : "o" + Random("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-", 27),
                ShopId = merchant.MerchantId,
                ShopName = merchant.MerchantName,
                ProductCode = merchant.ProductCode,
                Name = string.IsNullOrEmpty(name) ? "微信用户" : name,
                Mobile = mobile ?? string.Empty,
                IsEnabled = "1",
                CreateTime = DateTime.Now,
                SysRoleCode = string.Empty
            };
            State.WeChatUsers.Add(user);
            Log(string.Format("[WECHAT] {0} {1} bound to {2}", user.Name, user.Mobile, merchant.MerchantName));
            return Ok(user, "绑定成功");
        }

        #endregion
    }
}
