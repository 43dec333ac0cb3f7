using System;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using log4net;

namespace HIPS.Common.DataStore.DataAccess
{
    /// <summary>
    /// Writes HIPS events to the log (log4net, configured by the host): the message, the event, the
    /// user it happened for and the exception, if any.
    /// </summary>
    public static class EventLogger
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(EventLogger));

        /// <summary>
        /// Writes one event. Events whose name starts or ends with Error are written as errors,
        /// those starting with Warning as warnings, Debug as debug output and the rest as
        /// information.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The exception that caused the event; may be null.</param>
        /// <param name="user">The user the operation ran for; may be null.</param>
        /// <param name="logMessage">The event; its number is the event id.</param>
        public static void WriteLog(string message, Exception ex, UserDetails user, LogMessage logMessage)
        {
            string text = string.Format(
                "{0} [event {1} {2}; user {3}]",
                message,
                (int)logMessage,
                logMessage,
                user == null ? "(none)" : user.Name ?? user.AuthorisedEmployeeUserId);

            string name = logMessage.ToString();
            if (name.StartsWith("Error", StringComparison.Ordinal) || name.EndsWith("Error", StringComparison.Ordinal))
            {
                Log.Error(text, ex);
            }
            else if (name.StartsWith("Warning", StringComparison.Ordinal))
            {
                Log.Warn(text, ex);
            }
            else if (name.StartsWith("Debug", StringComparison.Ordinal))
            {
                Log.Debug(text, ex);
            }
            else
            {
                Log.Info(text, ex);
            }
        }
    }
}
