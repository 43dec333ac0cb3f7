/*
 * Holds one stored log record together with the action, message id, accessing HPI-O and user it
 * concerns.
 */
namespace HIPS.P2P.Common.Model
{
    public class LogEntry : ModelBase
    {
        public int LogEntryId { get; set; }
        /// <summary>
        /// Kept as a string, not a numeric level, so filtering on it means comparing text.
        /// </summary>
        public string Level { get; set; }
        public string Logger { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
        public string Action { get; set; }
        public string MessageId { get; set; }
        public string AccessingHpio { get; set; }
        public string UserName { get; set; }
    }
}
