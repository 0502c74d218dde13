/*
 * Appends exception messages and stack traces to one log file through a single shared instance. A
 * static lock serializes the writes, so entries from concurrent callers don't interleave.
 */
using System;
using System.IO;

namespace AutoFillApp
{
    /// <summary>
    /// 异常日志：写入程序目录（FormInfo.base_path）下的 error.log
    /// </summary>
    public class Logger
    {
        private static readonly Logger _instance = new Logger();
        private static readonly object _lock = new object();

        public static Logger Instance
        {
            get { return _instance; }
        }

        public void WriteException(Exception ex)
        {
            WriteException(ex, null);
        }

        public void WriteException(Exception ex, string p_msg)
        {
            try
            {
                lock (_lock)
                {
                    // An empty base_path falls back to the application's base directory. Either
                    // value gets "error.log" appended with no separator added.
                    string path = (FormInfo.base_path == "" ? AppDomain.CurrentDomain.BaseDirectory : FormInfo.base_path) + "error.log";
                    // Each entry is a timestamp, the optional prefix message, the exception
                    // message and its stack trace, followed by a blank line.
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (p_msg ?? "") + ex.Message + "\r\n" + ex.StackTrace + "\r\n\r\n");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
