/*
 * Wraps the client's conversation with the cloud service. Each public method posts to an
 * api/clients endpoint through OauthWebClient: AnonymousPost for registration, login and the
 * remoting check, and OAuthPost for everything else. The replies are mirrored into three places:
 * the in-memory BossContext.Current session (Profile, Shops, Internet, Port), the local
 * SqliteContext key-value store (keys Profile, Address and SHOP_*), and key values written into
 * each shop's own database through DbValueClient. RemoveShop, RefreshWCF and DownUsers read
 * BossContext.Current.Profile.Identity, so Login or Regist has to set it first. DownShopsData
 * fills BossContext.Current.Shops, which later calls search by ShopId. Most methods catch
 * exceptions, log them and return null, false or a ServerError response.
 */
using Dapper;
using Newtonsoft.Json.Linq;
using SCM.ClientService.Config;
using SCM.ClientService.Model;
using SCM.Core.Base;
using SCM.Core.Log;
using SCM.Core.Security;
using SCM.Core.Utility;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.ProvideServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SCM.ClientService.Services.Client
{
    /// <summary>
    /// 客服端与服务端之间的服务,包括从服务获取相关数据,与服务端建立相关联系及信息交涉
    /// </summary>
    public class LocalClientService : ILocalClientService
    {
        #region 客户端与服务端的通信

        /// <summary>
        /// 下载用户的商家列表信息
        /// </summary>
        /// <param name="clientId"></param>
        public IList<ViewShopItem> DownShopsData(string clientId)
        {
            try
            {
                // The client id is posted as the whole body. A null reply ends the method with
                // null before the cached shop list is touched, so BossContext.Current.Shops keeps
                // whatever it held before.
                EvmeTorResponse response = OauthWebClient.OAuthPost("api/clients/provider/downloadclientdata", clientId);
                if (response == null)
                {
                    return null;
                }
                // The server's Data payload is read as a JSON array of ShopModel. Each entry
                // becomes one ViewShopItem in the list returned, in the same order the server sent
                // them.
                var shops = JsonUtility.DeserializeJsonToObject<IList<ShopModel>>(response.Data.ToString());
                IList<ViewShopItem> rtShops = new List<ViewShopItem>();
                if (shops != null && shops.Count > 0)
                {
                    shops.ToList().ForEach(item =>
                    {
                        // Each raw ShopModel is also persisted as JSON in the local SQLite store
                        // under a key built from its merchant code. For example, MerchantCode
                        // "M001" is stored under "SHOP_M001", and a later download with the same
                        // code overwrites it.
                        string key = string.Format("SHOP_{0}", item.MerchantCode);
                        SqliteContext.Current.SetKeyValue(key, JsonUtility.SerializeJson(item));
                        // A null or DateTime.MinValue expiry becomes an empty string; otherwise it
                        // is formatted with 24-hour time. For example, 2024-03-01 14:05 becomes
                        // "2024-03-01 14:05:00". QRC expiry follows the same rule.
                        rtShops.Add(new ViewShopItem()
                        {
                            Connection = item.ConnectionStr,
                            AccId = item.ClientId,
                            ExpiredTime = item.MerchantExpiredTime == null || item.MerchantExpiredTime == DateTime.MinValue ? "" : Convert.ToDateTime(item.MerchantExpiredTime).ToString("yyyy-MM-dd HH:mm:ss"),
                            InviteCode = item.InviteCode,
                            ProductCode = item.ProductCode,
                            QrcSrc = item.Qrc,
                            QrcExpiredTime = item.QrcExpiredTime == null || item.QrcExpiredTime == DateTime.MinValue ? "" : Convert.ToDateTime(item.QrcExpiredTime).ToString("yyyy-MM-dd HH:mm:ss"),
                            ShopId = item.MerchantId,
                            ShopName = item.MerchantName,
                            ShopNo = item.MerchantCode,
                            RemotingAddress = item.WcfAddress,
                            WeiXinUserLimitCount = item.UserCount,
                            ShopAddress = item.Address
                        });
                    });
                    //将账套下的商家进行缓存
                    BossContext.Current.Shops = rtShops;
                    // Database validation is started only when at least one shop was downloaded.
                    // The empty branch just clears the cache.
                    BossContext.Current.StartValidateDataBase();
                }
                else
                {
                    // An empty download replaces the cached shops with an empty list. Later
                    // lookups by ShopId then find nothing, and the caller gets an empty list
                    // rather than null.
                    BossContext.Current.Shops = new List<ViewShopItem>();
                }
                return rtShops;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Exception,
                    Message = "下载商家注册信息失败",
                    Error = ex
                });
                // Any failure, including a payload that cannot be parsed, is logged and reported
                // as null, the same as a missing reply. Callers cannot tell the two cases apart.
                return null;
            }
        }

        /// <summary>
        /// 下载客户端账号数据
        /// </summary>
        /// <param name="clientId"></param>
        public EvmeTorResponse DownAccountData(string clientId)
        {
            try
            {
                // The client version from BossContext is sent along with the id. The server's
                // reply describes the current account.
                var response = OauthWebClient.OAuthPost("api/clients/provider/downAccount", new { ClientId = clientId, Version = BossContext.Current.Version });
                if (response == null)
                {
                    return null;
                }
                // The profile is updated field by field rather than replaced, so other Profile
                // members set elsewhere, for example by Login, survive. Mobile and UName are
                // overwritten with the server's values.
                LocalProfileUser localUser = JsonUtility.DeserializeJsonToObject<LocalProfileUser>(response.Data.ToString());
                BossContext.Current.Profile.Mobile = localUser.Mobile;
                BossContext.Current.Profile.UName = localUser.UName;
                BossContext.Current.Profile.Identity = localUser;
                // A fresh response carrying only a message is returned, not the server's response,
                // so the server's Data and Code do not reach the caller.
                return new EvmeTorResponse() { Message = "账套数据下载成功" };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Exception,
                    Message = "下载客户端数据失败",
                    Error = ex
                });
                return null;
            }
        }

        /// <summary>
        /// 从账套下移除一个门店
        /// </summary>
        /// <param name="shopId">门店标识</param>
        /// <returns></returns>
        public EvmeTorResponse RemoveShop(string shopId)
        {
            try
            {
                // The current account id comes from Profile.Identity. If no one is logged in,
                // dereferencing it throws, and the catch below turns that into a null result.
                var response = OauthWebClient.OAuthPost("api/clients/provider/rmShop", new { ClientId = BossContext.Current.Profile.Identity.Id, ShopId = shopId });
                if (response != null && response.Code == EvmeTorCode.Success)
                {
                    // The remote database is only marked when the server confirmed the removal and
                    // the shop is present in the cached list. The cached Shops list itself is not
                    // changed here.
                    ViewShopItem shop = BossContext.Current.Shops.FirstOrDefault(f => f.ShopId == shopId);
                    if (shop != null)
                    {
                        //远程目标库标记为已删除,本地服务停止获取心跳包
                        DbValueClient.SetShopKeyValue("Boss.State", "0", shop.Connection);
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Exception,
                    Message = "下载客户端数据失败",
                    Error = ex
                });
                return null;
            }
        }

        /// <summary>
        /// 从账套下退出账号,退出账套将目标属性置空
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public bool LoginOutClient(string clientId)
        {
            try
            {
                // Only the id is posted. Success means the server answered with
                // EvmeTorCode.Success; both a missing reply and an exception give false.
                var response = OauthWebClient.OAuthPost("api/clients/provider/loginoutClient", clientId);
                if (response == null)
                {
                    return false;
                }
                return response.Code == EvmeTorCode.Success;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Exception,
                    Message = "下载客户端数据失败",
                    Error = ex
                });
                return false;
            }
        }

        /// <summary>
        /// 根据门店获得二维码图象
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetQrcImage(string shopId)
        {
            // This method has no try/catch, so exceptions from the requests or from parsing reach
            // the caller. A reply that is missing, has no Data, or is not Success yields null.
            EvmeTorResponse response = OauthWebClient.OAuthPost("api/clients/provider/requestqrc", shopId);
            if (response != null && response.Data != null && response.Code == EvmeTorCode.Success)
            {
                JObject info = JObject.Parse(response.Data.ToString());
                //获得本地服务返回的二维码信息
                string qrc = JsonUtility.GetJsonValue<string>(info, "Qrc"); //二维码标识
                string qrc_expiredTime = JsonUtility.GetJsonValue<string>(info, "ExpiredTime");//过期时间
                //将二维码标识转换为微信服务二维码
                string qrc_image = OauthWebClient.GetWeiXinQrc(qrc);
                //更新门店对应的二维码标识
                if (BossContext.Current.Shops.Count > 0)
                {
                    // Only a shop already in the cached list gets the new QRC values. Shops not
                    // yet downloaded are not added.
                    ViewShopItem cacheShop = BossContext.Current.Shops.FirstOrDefault(f => f.ShopId == shopId);
                    if (cacheShop != null)
                    {
                        cacheShop.QrcSrc = qrc; //本地服务返回的
                        // An empty expiry from the server is stored as "". Otherwise it is parsed
                        // and re-formatted as yyyy-MM-dd HH:mm:ss, so a value that cannot be
                        // parsed throws here.
                        cacheShop.QrcExpiredTime = string.IsNullOrEmpty(qrc_expiredTime) ? "" : Convert.ToDateTime(qrc_expiredTime).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                if (!string.IsNullOrEmpty(qrc_image))
                {
                    return qrc_image;
                }
            }
            // Null means either that the server request failed or that the image conversion
            // produced an empty string.
            return null;
        }

        /// <summary>
        /// 更新门店备份信息
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public EvmeTorResponse UpdateShop(ClientJsonShop shop)
        {
            // A null shop is rejected locally with a ServerError response and no request is sent.
            if (shop == null)
            {
                return new EvmeTorResponse() { Code = EvmeTorCode.ServerError, Message = "更新失败" };
            }

            try
            {
                // The server's response is passed back unchanged, including a null one.
                return OauthWebClient.OAuthPost("api/clients/provider/updateShop", shop);
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { Message = "异常更新", Error = ex });
                return new EvmeTorResponse() { Code = EvmeTorCode.ServerError, Message = "网络异常,请稍后重试!" };
            }
        }
        #endregion

        #region 商家注册,账号登录
        /// <summary>
        /// 刷新客户端的WCF服务设置
        /// IClientRemoteService
        /// </summary>
        /// <param name="wcfAddress"></param>
        /// <param name="shopVer"></param>
        /// <param name="shops"></param>
        /// <returns></returns>
        public EvmeTorResponse RefreshWCF(string wcfAddress, string shopVer, List<string> shops = null)
        {
            try
            {
                // The product codes known locally, as strings, decide which cached shops take
                // part. Shops whose ProductCode is not in this list are left out of the refresh.
                List<string> appCodes = SCM.ClientService.Model.Product.GetProducts().Select(p => p.ProductCode.ToString()).ToList();
                // Without a logged-in identity that has a non-empty Id, no request is sent and the
                // "not logged in" ServerError is returned.
                if (BossContext.Current.Profile.Identity != null && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
                {
                    RemotingAccountModel rm = new RemotingAccountModel
                    {
                        ClientId = BossContext.Current.Profile.Identity.Id,
                        ShopIds = BossContext.Current.Shops.Where(w => appCodes.Contains(w.ProductCode)).Select(s => s.ShopId).ToList(),
                        RemotingAddress = wcfAddress,
                        ShopVer = shopVer
                    };
                    // An explicit shops list replaces the filtered cached ids entirely; it is not
                    // merged with them. With null, the cached shops filtered by product code are
                    // used.
                    if (shops != null)
                    {
                        rm.ShopIds = shops;
                    }
                    var response = OauthWebClient.OAuthPost("api/clients/provider/refreshwcf", rm);
                    if (response != null)
                    {
                        // The address is saved locally whenever any reply arrives, whatever its
                        // Code. Login reads this "Address" key back to derive BossContext Internet
                        // and Port.
                        SqliteContext.Current.SetKeyValue("Address", wcfAddress);
                        return response;
                    }
                    // A null reply from the server is reported as a ServerError with the same
                    // message used for exceptions.
                    return new EvmeTorResponse() { Code = EvmeTorCode.ServerError, Message = "远程调用服务设置失败" };
                }
                return new EvmeTorResponse() { Code = EvmeTorCode.ServerError, Message = "账套尚未登录" };
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { Error = ex, LogType = LogType.Exception });
                return new EvmeTorResponse() { Code = EvmeTorCode.ServerError, Message = "远程调用服务设置失败" };
            }
        }

        /// <summary>
        /// 获取门店对应的操作员数据
        /// </summary>
        /// <param name="shopId">门店标识</param>
        /// <returns>返回操作员</returns>
        public IList<ProductOperator> GetOperators(string shopId)
        {
            IList<ProductOperator> opers = null;
            // The shop must already be in BossContext.Current.Shops, because its cached Connection
            // string selects the database to query.
            ViewShopItem cacheShop = BossContext.Current.Shops.FirstOrDefault(m => m.ShopId == shopId);
            if (cacheShop != null)
            {
                string sp_Name = "pr_rpt_mobile_get_operator_information";
                try
                {
                    // Runs the named stored procedure through Dapper on that shop's database. Each
                    // row is read dynamically, so the procedure must return columns named opercode
                    // and opername.
                    var items = BasicBossDataBase.GetConnectionDb(cacheShop.Connection, true).Query<dynamic>(sp_Name, commandType: System.Data.CommandType.StoredProcedure).ToList();
                    if (items != null && items.Count > 0)
                    {
                        // The list is created only when rows come back. No cached shop, no rows,
                        // or an error all return null rather than an empty list.
                        opers = new List<ProductOperator>();
                        items.ForEach(d =>
                        {
                            opers.Add(new ProductOperator() { OperId = d.opercode, OperName = d.opername });
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged only when debug logging is enabled in ServiceConfig;
                    // otherwise they are swallowed silently.
                    if (ServiceConfig.Current.EnableDebugLog)
                    {
                        Logger.Add(new LogData() { Error = ex, LogType = LogType.Exception });
                    }
                }
            }
            return opers;
        }

        /// <summary>
        /// 商家注册
        /// </summary>
        /// <param name="shop">门店JSON模型</param>
        /// <param name="isAccountReg">是否切换当前缓存中的账户</param>
        /// <returns></returns>
        public EvmeTorResponse Regist(ClientJsonShop shop, bool isAccountReg = true)
        {
            EvmeTorResponse response = new EvmeTorResponse();
            try
            {
                // Both values are read from the shop's production database before anything is
                // sent. A dereference of a null shop throws here and is reported by the catch as a
                // network failure.
                string accValue = DbValueClient.GetShopkeyValue("Boss.State", shop.ProductionConnection);
                string storeNo = DbValueClient.GetShopkeyValue("AccID", shop.ProductionConnection);
                // A database whose Boss.State is already "1" has been marked as registered by an
                // earlier successful Regist. It is refused with a message naming the database, and
                // the server is never contacted.
                if (accValue == "1")
                {
                    response = new EvmeTorResponse()
                    {
                        Code = EvmeTorCode.ServerError,
                        Message = string.Format("数据库{0}为复制数据库,无法提供助手服务!", shop.DataBaseName)
                    };
                    return response;
                }
                //注册账户
                if (shop.IsInnerRegist)
                {
                    // For an inner registration the current account's id is attached, so the new
                    // shop joins that account. If no identity is cached, the ClientId sent by the
                    // caller is kept.
                    if (BossContext.Current.Profile.Identity != null)
                    {
                        shop.ClientId = BossContext.Current.Profile.Identity.Id;
                    }
                }
                // Registration is posted anonymously, since no account credentials may exist yet.
                response = OauthWebClient.AnonymousPost("api/clients/client/registv1", shop);
                if (response != null && response.Code == EvmeTorCode.Success)
                {
                    // The success payload supplies the account credentials and the merchant
                    // details. Every field is read by name from the Data object.
                    JObject info = JObject.Parse(response.Data.ToString());
                    string mer_name = JsonUtility.GetJsonValue<string>(info, "MerchantName");
                    string inviteCode = JsonUtility.GetJsonValue<string>(info, "InviteCode");
                    string m_appKey = JsonUtility.GetJsonValue<string>(info, "AppKey");
                    string m_appSecret = JsonUtility.GetJsonValue<string>(info, "AppSecret");
                    string merchant_code = JsonUtility.GetJsonValue<string>(info, "MerchantCode");
                    string produceCode = JsonUtility.GetJsonValue<string>(info, "ProductCode");
                    string merchantId = JsonUtility.GetJsonValue<string>(info, "MerchantId");
                    string cloudUserId = JsonUtility.GetJsonValue<string>(info, "AccountId");
                    string cloudAccount = JsonUtility.GetJsonValue<string>(info, "Account");
                    var expriredTime = JsonUtility.GetJsonValue<DateTime>(info, "ExpiredTime");
                    LocalProfileUser currentUser = new LocalProfileUser
                    {
                        AppKey = m_appKey,
                        AppSecret = m_appSecret,
                        Id = cloudUserId,
                        Mobile = cloudAccount
                    };
                    // The new account's key, secret, id and mobile replace the locally stored
                    // "Profile" entry in SQLite whether or not isAccountReg is set; only the
                    // in-memory session switch depends on it.
                    SqliteContext.Current.SetKeyValue("Profile", JsonUtility.SerializeJson(currentUser)); //将本地指定的用户重新赋值了
                    // The expiry date is formatted to seconds and AES-encrypted before being
                    // written to the shop database under ECode, so it is not stored there as plain
                    // text.
                    string expiredTimer = AesSecurity.AESEncrypt(expriredTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    DbValueClient.SetShopKeyValue("ECode", expiredTimer, shop.ProductionConnection); //到期日
                    DbValueClient.SetShopKeyValue("ID", merchantId, shop.ProductionConnection); //将商家标识
                    DbValueClient.SetShopKeyValue("AccID", cloudUserId, shop.ProductionConnection); //目标库本地化账号标识
                    // Boss.State "1" is the marker that the check at the top of this method
                    // refuses, so a second Regist against the same database fails until RemoveShop
                    // writes "0" back.
                    DbValueClient.SetShopKeyValue("Boss.State", "1", shop.ProductionConnection); //目标库标记为已注册
                    DbValueClient.SetShopKeyValue("Code", merchant_code, shop.ProductionConnection);
                    DbValueClient.SetShopKeyValue("PCode", produceCode, shop.ProductionConnection);
                    DbValueClient.SetShopKeyValue("ICode", inviteCode, shop.ProductionConnection);
                    if (isAccountReg)
                    {
                        //切换当前缓存中的账户
                        BossContext.Current.Profile = new User()
                        {
                            Mobile = cloudAccount,
                            Identity = currentUser
                        };
                    }
                }
                // On a server failure the response comes back unchanged and nothing is written
                // locally or to the shop database.
                return response;
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { LogType = LogType.Exception, Message = "注册失败", Error = ex });
                response = new EvmeTorResponse { Code = EvmeTorCode.ServerError, Message = "网络故障,请稍后重试!" };
            }
            return response;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="pwd">登录秘密</param>
        /// <param name="isPwd">是否使用密码登录</param>
        /// <returns></returns>
        public EvmeTorResponse Login(string userId, string pwd, bool isPwd)
        {
            EvmeTorResponse response = new EvmeTorResponse();
            try
            {
                dynamic postData = null;
                // With isPwd true, pwd is a password and is sent as its MD5 hash. With isPwd
                // false, the same argument is sent as the SMS verification code and Pwd is empty.
                if (isPwd) //账号密码登录
                {
                    postData = new { Account = userId, Pwd = Encrypt.Md5(pwd), Version = BossContext.Current.Version, SMSCode = "" };
                }
                else
                {
                    postData = new { Account = userId, Pwd = "", Version = BossContext.Current.Version, SMSCode = pwd };
                }
                response = OauthWebClient.AnonymousPost("api/clients/client/login", postData);
                if (response != null && response.Code == EvmeTorCode.Success)
                {
                    AccountProfile userProfile = JsonUtility.DeserializeJsonToObject<AccountProfile>(response.Data.ToString());
                    LocalProfileUser localuser = new LocalProfileUser()
                    {
                        Id = userProfile.ClientId,
                        AppKey = userProfile.AppId,
                        AppSecret = userProfile.AppSecret,
                        Mobile = userProfile.Acc
                    };
                    // The logged-in identity is saved to SQLite and set on the existing Profile.
                    // Mobile takes the account text the user typed, not the server's Acc value.
                    SqliteContext.Current.SetKeyValue("Profile", JsonUtility.SerializeJson(localuser));
                    BossContext.Current.Profile.Identity = localuser;
                    BossContext.Current.Profile.Mobile = userId;
                    //尝试获取本地WCF地址
                    string address = SqliteContext.Current.GetValue("Address");
                    if (!string.IsNullOrEmpty(address))
                    {
                        string port = address.Substring(address.LastIndexOf(":") + 1);
                        BossContext.Current.Port = port;
                        int len = address.LastIndexOf(":") - address.IndexOf(":") - 3;
                        string internet = address.Substring(address.IndexOf(":") + 3, len);
                        BossContext.Current.Internet = internet;
                    }
                    //下载数据
                    DownAccountData(userProfile.ClientId);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { Message = "用户登录失败", Error = ex });
                response = new EvmeTorResponse()
                {
                    Message = "登录失败",
                    Code = EvmeTorCode.ServerError
                };
            }
            // The server's response is returned as is, so a null reply from AnonymousPost reaches
            // the caller as null.
            return response;
        }

        /// <summary>
        /// 更新账户信息
        /// </summary>
        /// <param name="accountData">账户信息</param>
        /// <returns></returns>
        public EvmeTorResponse UpdateAccount(AccountModel accountData)
        {
            try
            {
                // The server's response is returned unchanged. Exceptions are logged only when
                // debug logging is enabled.
                return OauthWebClient.OAuthPost("api/clients/provider/updateuseraccount", accountData);
            }
            catch (Exception ex)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData() { LogType = LogType.Exception, Message = "更新客户端失败", Error = ex });
                }
                return new EvmeTorResponse { Code = EvmeTorCode.ServerError, Message = "网络错误,请稍后重试" };
            }
        }

        /// <summary>
        /// 检查远程服务是否能提供远程服务
        /// </summary>
        /// <returns></returns>
        public bool CheckRemotingState()
        {
            // A proxy to the local remoting service is created. A null proxy or any exception
            // counts as "not available"; otherwise the proxy's InvokeClient result is returned.
            var client = LocalProxy.CreateLocalProxy<IClientRemoteService>();
            if (client == null)
            {
                return false;
            }
            try
            {
                return client.InvokeClient();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检查远程调用服务的状态
        /// </summary>
        /// <param name="remoteService">远程链接地址</param>
        /// <returns></returns>
        public EvmeTorResponse CheckCurrentRemotingServiceState(string remoteService = "")
        {
            string serviceAddress = string.Format("http://{0}:{1}/remote/invoke", BossContext.Current.Internet, BossContext.Current.Port);
            if (!string.IsNullOrEmpty(remoteService))
            {
                serviceAddress = remoteService;
            }
            try
            {
                // The server is asked to check the address. The exception branch returns a
                // network-error response and does not log anything.
                return OauthWebClient.AnonymousPost("api/clients/client/chkRemoting", serviceAddress);
            }
            catch
            {
                return new EvmeTorResponse { Message = "网络异常,请检查网络!", Code = EvmeTorCode.ServerError };
            }
        }
        #endregion

        #region 微信账户相关管理
        /// <summary>
        /// 下载微信用户
        /// </summary>
        /// <returns></returns>
        public IList<WeChatShopUser> DownUsers()
        {
            IList<WeChatShopUser> users = null;
            try
            {
                // The current account id is the request body, so a missing identity throws and is
                // logged by the catch, which leaves users null.
                EvmeTorResponse response = OauthWebClient.OAuthPost("api/clients/provider/downwechatusers", BossContext.Current.Profile.Identity.Id);
                if (response != null && response.Code == EvmeTorCode.Success)
                {
                    users = JsonUtility.DeserializeJsonToList<WeChatShopUser>(response.Data.ToString());
                    var products = SCM.ClientService.Model.Product.GetProducts();
                    int index = 1;
                    // OrderBy sorts a separate copy, so the list returned keeps the order the
                    // server sent. The Ln numbers 1, 2, 3 and so on are assigned in ProductCode
                    // string order.
                    users.OrderBy(o => o.ProductCode).ToList().ForEach(item =>
                    {
                        var product = products.FirstOrDefault(f => f.ProductCode.ToString() == item.ProductCode);
                        // A user whose product code matches no local product gets no product name.
                        if (product != null) item.ProductName = product.ChName;
                        item.Ln = index.ToString();
                        index++;
                    });
                }
                else
                {
                    // A missing or failed reply is logged as client information rather than an
                    // exception, and null is returned.
                    Logger.Add(new LogData() { Message = "数据下载失败", LogType = LogType.ClientInfo });
                }
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { Error = ex, Message = "数据下载失败", LogType = LogType.Exception });
            }
            return users;
        }

        /// <summary>
        /// 通过一键切换时更新用户信息,适用所有门店的服务状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="shopId"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        public EvmeTorResponse UpdateUser(string userId, string shopId, bool isEnable)
        {
            // The user id, shop id and enable flag are sent as one anonymous object. The server
            // applies the switch; nothing local is updated.
            dynamic postData = new { UserId = userId, ShopId = shopId, IsEnable = isEnable };
            try
            {
                return OauthWebClient.OAuthPost("api/clients/provider/updatewechatuser", postData);
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData() { Error = ex, Message = "更新用户状态失败", LogType = LogType.Exception });
                return new EvmeTorResponse()
                {
                    Code = EvmeTorCode.ServerError,
                    Message = "更新用户状态失败,请重试!"
                };
            }
        }

        /// <summary>
        /// 更新门店折扣项
        /// </summary>
        /// <param name="user"></param>
        public EvmeTorResponse UpdateWeChatUser(WeChatShopUser user)
        {
            // The pre-built response is only used if the request throws. A normal call returns the
            // server's response directly, null included.
            EvmeTorResponse response = new EvmeTorResponse();
            try
            {
                return OauthWebClient.OAuthPost("api/clients/provider/updateusercode", user);
            }
            catch (Exception ex)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData() { LogType = LogType.Exception, Message = "更新微信用户失败", Error = ex });
                }
                response = new EvmeTorResponse { Code = EvmeTorCode.ServerError, Message = "网络故障,请稍后重试!" };
            }
            return response;
        }

        /// <summary>
        /// 删除微信用户
        /// </summary>
        /// <param name="user">微信用户数据模型</param>
        public EvmeTorResponse RemoveWeChatUser(WeChatShopUser user)
        {
            // As in UpdateWeChatUser, the server's response is returned directly, and only an
            // exception produces the prepared network-error response.
            EvmeTorResponse response = new EvmeTorResponse();
            try
            {
                return OauthWebClient.OAuthPost("api/clients/provider/removewechatuser", user);
            }
            catch (Exception ex)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData() { LogType = LogType.Exception, Message = "删除微信用户失败", Error = ex });
                }
                response = new EvmeTorResponse { Code = EvmeTorCode.ServerError, Message = "网络故障,请稍后重试!" };
            }
            return response;
        }
        #endregion

        #region 增加服务
        /// <summary>
        /// 是否支持某个平台
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public bool SupportProduct(string productCode)
        {
            try
            {
                // Support is decided by the server for the posted product code. Only
                // EvmeTorCode.Success counts as supported, and any exception gives false.
                var response = OauthWebClient.OAuthPost("api/clients/provider/supportp", productCode);
                return response.Code == EvmeTorCode.Success;
            }
            catch (Exception ex)
            {
                if (ServiceConfig.Current.EnableDebugLog)
                {
                    Logger.Add(new LogData { LogType = LogType.Exception, Message = "删除微信用户失败", Error = ex });
                }
                return false;
            }
        }
        #endregion
    }
}
