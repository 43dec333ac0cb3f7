namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Gives the services their logger.
    /// </summary>
    public static class LoggingUtility
    {
        private static readonly Logger logger = new Logger();

        /// <summary>
        /// Gets the logger.
        /// </summary>
        public static Logger Logger
        {
            get { return logger; }
        }
    }
}
