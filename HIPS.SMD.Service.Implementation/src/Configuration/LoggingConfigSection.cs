/*
 * Exposes the logging element's threshold and log file directory as read-only properties, and
 * checks the directory when the section loads.
 */
namespace HIPS.SMD.Service.Implementation.Configuration
{
    using System;
    using System.Configuration;
    using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    /// <summary>
    /// Offers a C# object representation of the &lt;logging&gt; section in the configuration
    /// </summary>
    public class LoggingConfigSection : SmdConfigSectionBase 
    {
        /// <summary>
        /// Gets the threshold setting
        /// </summary>
        [ConfigurationProperty("threshold", DefaultValue = STU.LogLevel.Error)]
        public LogLevel Threshold
        {
            // Falls back to LogLevel.Error when the attribute is absent. The stored value is cast
            // straight to LogLevel, so the attribute must hold a value that the configuration
            // system can convert to that enum.
            get { return (LogLevel)this["threshold"]; }
        }

        /// <summary>
        /// Gets the log file directory setting
        /// </summary>
        [ConfigurationProperty("logFileDirectory", IsRequired = false)]
        public string LogFileDirectory
        {
            get { return this["logFileDirectory"].ToString(); }
        }

        /// <summary>
        /// Applies validation to the section
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Thrown when fails validation
        /// </exception>
        public override void ValidateConfiguration()
        {
            // The directory is optional: an empty value passes, but a path that is given and does
            // not exist raises a configuration fault.
            ValidateConfigurationDirectory(false, LogFileDirectory);
        }
    }
}
