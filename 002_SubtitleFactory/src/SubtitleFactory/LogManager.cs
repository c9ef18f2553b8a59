using System;
using System.IO;

namespace SubtitleFactory
{
    public enum LogFile
    {
        Warning
    }

    public static class LogManager
    {
        /// <summary>
        /// Appends a timed line to the log file of that name beside the program, e.g. Warning.log.
        /// </summary>
        public static void WriteLog(LogFile logFile, string message)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logFile + ".log");
            File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, message, Environment.NewLine));
        }
    }
}
