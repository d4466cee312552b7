/*
 * Describes a merchant's messaging user. IsEnabled "1" means enabled, and any other value, null
 * included, reads as disabled.
 */
using System;

namespace SCM.ClientService.Model
{
    public class MerchantMicroMsgUser
    {
        public string Mobile { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public string IsEnabled { get; set; }

        public string EnableText => "1".Equals(IsEnabled) ? "启用" : "禁用";

        public DateTime CreateTime { get; set; }

        public string SysRoleCode { get; set; }

        public string OpenId { get; set; }

        /// <summary>
        /// Always the opposite label of EnableText: the action a toggle would offer.
        /// </summary>
        public string Operate => "1".Equals(IsEnabled) ? "禁用" : "启用";
    }
}
