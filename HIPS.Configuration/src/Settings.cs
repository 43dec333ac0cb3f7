using System.Configuration;
using System.Globalization;

namespace HIPS.Configuration
{
    /// <summary>
    /// The HIPS settings, read from the appSettings section of the host's configuration file under
    /// the name of each property. A key that is missing, or whose value cannot be read as the
    /// property's type, gives the type's default: false, 0 or null.
    /// </summary>
    public sealed class Settings
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly Settings instance = new Settings();

        /// <summary>
        /// Prevents a default instance of the <see cref="Settings"/> class from being created.
        /// </summary>
        private Settings()
        {
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public static Settings Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets a value indicating whether HIPS works without the HI Service: IHIs and HPI-Is are
        /// not searched for or validated online, and only the stored values are checked.
        /// </summary>
        public bool BypassHIService
        {
            get { return GetBoolean("BypassHIService"); }
        }

        /// <summary>
        /// Gets the code of the document format of the pathology result reports that HIPS
        /// creates.
        /// </summary>
        public string PathologyReportDocumentFormatCode
        {
            get { return GetString("PathologyReportDocumentFormatCode"); }
        }

        /// <summary>
        /// Gets the code of the document format of the diagnostic imaging reports that HIPS
        /// creates.
        /// </summary>
        public string DiagnosticImagingReportDocumentFormatCode
        {
            get { return GetString("DiagnosticImagingReportDocumentFormatCode"); }
        }

        /// <summary>
        /// Gets the format of the URI of a person identifier in a CDA document that is not a
        /// healthcare identifier; {0} stands for the identifier's extension.
        /// </summary>
        public string CdaUserIdQualifierFormat
        {
            get { return GetString("CdaUserIdQualifierFormat"); }
        }

        /// <summary>
        /// Gets the number of days for which a provider's HPI-I stays validated; after that it is
        /// validated with the HI Service again.
        /// </summary>
        public int HpiiValidationPeriodDays
        {
            get { return GetInt32("HpiiValidationPeriodDays"); }
        }

        /// <summary>
        /// Gets a value indicating whether the date of birth an IHI is registered with is kept
        /// apart from the date of birth the hospital holds; when false the latter is used for both.
        /// </summary>
        public bool RegisteredDateOfBirthEnabled
        {
            get { return GetBoolean("RegisteredDateOfBirthEnabled"); }
        }

        /// <summary>
        /// Gets the number of minutes between runs of the background IHI and PCEHR clean-up; 0
        /// turns the clean-up off.
        /// </summary>
        public int IhiCleanupProcessMinutes
        {
            get { return GetInt32("IhiCleanupProcessMinutes"); }
        }

        /// <summary>
        /// Gets a value indicating whether queued HL7 messages are ordered by the time in the
        /// message rather than the time HIPS received it.
        /// </summary>
        public bool UseHL7MessageDateTime
        {
            get { return GetBoolean("UseHL7MessageDateTime"); }
        }

        /// <summary>
        /// Reads a setting as text.
        /// </summary>
        /// <param name="key">The name of the setting.</param>
        /// <returns>The value; null when the setting is missing.</returns>
        private static string GetString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// Reads a setting as true or false, in any case.
        /// </summary>
        /// <param name="key">The name of the setting.</param>
        /// <returns>The value; false when the setting is missing or not true or false.</returns>
        private static bool GetBoolean(string key)
        {
            bool value;
            bool.TryParse(GetString(key), out value);
            return value;
        }

        /// <summary>
        /// Reads a setting as a whole number.
        /// </summary>
        /// <param name="key">The name of the setting.</param>
        /// <returns>The value; 0 when the setting is missing or not a whole number.</returns>
        private static int GetInt32(string key)
        {
            int value;
            int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }
}
