/*
 * Holds one required identifier attribute, which HealthcareIdentifierCollection also uses as the
 * element's key, so two entries with the same identifier cannot coexist.
 */
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier
{
    public class HealthcareIdentifierElement : ConfigurationElement
    {
        /// <summary>
        /// Specifies the healthcareIdentifier.
        /// </summary>
        [ConfigurationProperty("identifier", IsRequired = true, IsKey = true)]
        public string Identifier
        {
            get { return this["identifier"].ToString(); }
        }
    }
}
