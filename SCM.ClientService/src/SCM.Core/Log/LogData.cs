/*
 * One entry consumed by Logger.Add. RecordTime is stamped in local time when the object is built,
 * not when it is written.
 */
using System;

namespace SCM.Core.Log
{
    /// <summary>
    /// 日志内容
    /// </summary>
    public class LogData
    {
        public LogType LogType { get; set; }

        public string MethodName { get; set; }

        public string Message { get; set; }

        public Exception Error { get; set; }

        public DateTime RecordTime { get; set; } = DateTime.Now;
    }
}
