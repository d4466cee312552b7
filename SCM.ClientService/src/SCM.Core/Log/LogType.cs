/*
 * Kinds of log entry; Logger writes each kind's name, not its number, into the line.
 */
namespace SCM.Core.Log
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        Error,
        Exception,
        Warning,
        Event,
        Debug,
        ClientInfo,
        LocalVariable,
        ClientSqlDBExecuteFaled
    }
}
