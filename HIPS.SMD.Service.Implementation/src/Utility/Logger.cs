using System;
using System.IO;
using HIPS.SMD.Service.Implementation.Configuration;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Writes log lines to a daily file in the configured log file directory, for the levels the
    /// configured threshold lets through.
    /// </summary>
    public class Logger
    {
        private readonly object fileLock = new object();

        /// <summary>
        /// Logs a verbose message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogVerboseMessage(string message)
        {
            this.Log(LogLevel.Verbose, message);
        }

        private void Log(LogLevel level, string message)
        {
            LoggingConfigSection configuration = SecureMessagingConfiguration.LoggingConfiguration;
            if ((configuration.Threshold & level) == 0 || string.IsNullOrEmpty(configuration.LogFileDirectory))
            {
                return;
            }

            string fileName = Path.Combine(configuration.LogFileDirectory, "SMD_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            lock (this.fileLock)
            {
                File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message + Environment.NewLine);
            }
        }
    }
}
