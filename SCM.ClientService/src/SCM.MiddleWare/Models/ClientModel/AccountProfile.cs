/*
 * Carries the account data returned at login: client and app identifiers, the app secret, and Acc.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 登录返回的账户信息
    /// </summary>
    public class AccountProfile
    {
        public string ClientId { get; set; }

        public string AppId { get; set; }

        public string AppSecret { get; set; }

        public string Acc { get; set; }
    }
}
