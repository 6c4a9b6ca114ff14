/*
 * Singleton error logger: each call builds a timestamped entry, optionally followed by the
 * exception's ToString, and appends it to Log\yyyyMMdd.log.
 */
using System;
using System.IO;
using System.Text;

namespace ELTENIA
{
    /// <summary>
    /// 日志, 按天追加到 Log\ 下的文件
    /// </summary>
    public class Loger
    {
        public static Loger Instance { get; } = new Loger();

        //写文件互斥体
        private readonly object LockWrite = new object();

        public void Error(string msg)
        {
            Error(msg, null);
        }

        public void Error(string msg, Exception ex)
        {
            // Any failure while logging is swallowed, so logging never throws to the caller.
            try
            {
                // The lock serializes writers in this process so entries from different threads do
                // not interleave.
                lock (LockWrite)
                {
                    if (!Directory.Exists("Log\\"))
                    {
                        Directory.CreateDirectory("Log\\");
                    }
                    string text = "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + msg + "\r\n";
                    if (ex != null)
                    {
                        text += ex + "\r\n";
                    }
                    File.AppendAllText("Log\\" + DateTime.Now.ToString("yyyyMMdd") + ".log", text, Encoding.UTF8);
                }
            }
            catch
            {

            }
        }
    }
}
