using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier
{
    /// <summary>
    /// Describes one identifier format: its name, its qualifier, the pattern it must match and its
    /// required length.
    /// </summary>
    public class HealthcareIdentifierProfileElement : ConfigurationElement
    {
        /// <summary>
        /// Specifies the name of the profile.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return this["name"].ToString(); }
        }

        /// <summary>
        /// Specifies the qualifier representing this identifier profile.
        /// </summary>
        [ConfigurationProperty("qualifier", IsRequired = true)]
        public string Qualifier
        {
            get { return this["qualifier"].ToString(); }
        }

        /// <summary>
        /// Specifies the identifier pattern to be used to determine if a string matches the required healthcare identifier of the profile.
        /// </summary>
        [ConfigurationProperty("identifierPattern", IsRequired = true)]
        public string IdentifierPattern
        {
            get { return this["identifierPattern"].ToString(); }
        }

        /// <summary>
        /// Specifies the identifier length to be used to verify a healthcare id against the required length of the identifier profile.
        /// </summary>
        [ConfigurationProperty("identifierLength", IsRequired = true)]
        public int IdentifierLength
        {
            // The value is unboxed as int, so this relies on the property parsing as an integer. A
            // value that is not a number fails when the configuration loads.
            get { return (int)this["identifierLength"]; }
        }

    }
}
