using System;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 沉睡会员
    /// </summary>
    public class SleepingMemberModel
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 最后消费时间
        /// </summary>
        public DateTime? LastTime { get; set; }
    }
}
