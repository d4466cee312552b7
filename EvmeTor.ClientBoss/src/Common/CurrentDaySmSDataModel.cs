/*
 * Holds one day's SMS sending record: the day it covers and, for each mobile number, how many
 * messages were sent to it that day.
 */
using System;
using System.Collections.Generic;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary>
    /// 当日短信发送记录(本地保存在 "SmS" 键下)
    /// </summary>
    public class CurrentDaySmSDataModel
    {
        public DateTime CurrentDay { get; set; }
        public List<ExcuteMobileInfo> MobileList { get; set; }
    }

    /// <summary>
    /// 手机号当日已发送次数
    /// </summary>
    public class ExcuteMobileInfo
    {
        public string Mobile { get; set; }
        public int ExecCount { get; set; }
    }
}
