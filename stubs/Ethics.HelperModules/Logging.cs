// Stand-in for the maker's Ethics.HelperModules.Logging (not available): writes each entry to a daily log file.
using System;
using System.Configuration;
using System.IO;

namespace Ethics.HelperModules.Logging
{
    public enum LogType
    {
        Info,
        Error,
        ERROR,
        Exception,
        Fatal,
        DB,
        BAL
    }

    public static class Logger
    {
        private static readonly object sync = new object();

        /// <summary>Folder of the log files: appSetting "LogPath", else Logs beside the application.</summary>
        public static string LogFolder
        {
            get { return ConfigurationManager.AppSettings["LogPath"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"); }
        }

        public static void Log(Exception ex, LogType logType = LogType.Error)
        {
            Write(logType, ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex);
        }

        public static void Log(string message, LogType logType = LogType.Info)
        {
            Write(logType, message);
        }

        private static void Write(LogType logType, string text)
        {
            lock (sync)
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, logType, text, Environment.NewLine));
            }
        }
    }

    public static class LoggerExtensions
    {
        public static void Log(this Exception ex, LogType logType)
        {
            Logger.Log(ex, logType);
        }
    }
}
