/*
 * Fields for an account update, carrying both Mobile and OldMobile alongside ValidCode, Pwd and
 * Name.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 账户更新信息
    /// </summary>
    public class AccountModel
    {
        public string ClientId { get; set; }

        public string Mobile { get; set; }

        public string OldMobile { get; set; }

        public string ValidCode { get; set; }

        public string Pwd { get; set; }

        public string Name { get; set; }
    }
}
