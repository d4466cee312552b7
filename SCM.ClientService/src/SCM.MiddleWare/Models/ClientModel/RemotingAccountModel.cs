/*
 * Carries a callback address setting: one remoting address and one shop version for a client and
 * the shops listed in ShopIds.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 回调地址设置
    /// </summary>
    public class RemotingAccountModel
    {
        public string ClientId { get; set; }

        public List<string> ShopIds { get; set; }

        public string RemotingAddress { get; set; }

        public string ShopVer { get; set; }
    }
}
