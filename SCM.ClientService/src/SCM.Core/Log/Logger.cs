/*
 * Appends entries to one UTF-8 file per day in the UserData folder under the application base
 * directory. A lock orders the writes within the process, and the empty catch drops every failure.
 */
using System;
using System.IO;
using System.Text;

namespace SCM.Core.Log
{
    /// <summary>
    /// 文本日志, 按日期写入程序目录下的 UserData
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        public static void Add(LogData data)
        {
            try
            {
                var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData");
                var text = new StringBuilder();
                // The line reads: time, type, optional method name in brackets, optional message,
                // then the exception text on the lines that follow.
                text.AppendFormat("[{0:yyyy-MM-dd HH:mm:ss}] [{1}]", data.RecordTime, data.LogType);
                if (!string.IsNullOrEmpty(data.MethodName)) text.AppendFormat(" [{0}]", data.MethodName);
                if (!string.IsNullOrEmpty(data.Message)) text.Append(" " + data.Message);
                if (data.Error != null) text.AppendLine().Append(data.Error);
                text.AppendLine();
                lock (_lock)
                {
                    Directory.CreateDirectory(folder);
                    // The file is named from the current time while the header uses RecordTime. An
                    // entry built just before midnight but written after it goes into the next
                    // day's file.
                    File.AppendAllText(Path.Combine(folder, string.Format("{0:yyyy-MM-dd}.log", DateTime.Now)), text.ToString(), Encoding.UTF8);
                }
            }
            catch { }
        }
    }
}
