/*
 * Appends timestamped lines to log.txt beside the program, with one static lock so that concurrent
 * callers write one line at a time.
 */
using System;
using System.IO;

namespace talmeTro.Affairs
{
    /// <summary>
    /// 日志：写到程序目录下的log.txt，多线程安全
    /// </summary>
    public class Log
    {
        private static readonly object lokhelper = new object();

        public static void Write(string msg)
        {
            lock (lokhelper)
            {
                // Any write failure, such as a locked file or no permission, is swallowed: Write
                // never throws, and that line is lost.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
                }
                catch
                {
                }
            }
        }
    }
}
