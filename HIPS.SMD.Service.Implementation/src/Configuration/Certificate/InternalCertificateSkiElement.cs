using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.Certificate
{
    /// <summary>
    /// One internal certificate, identified by its subject key identifier.
    /// </summary>
    public class InternalCertificateSkiElement : ConfigurationElement
    {

        /// <summary>
        /// Specifies the subject key identifier of an internal certificate.
        /// </summary>
        [ConfigurationProperty("subjectKeyIdentifier", IsRequired = true, IsKey = true)]
        public string SubjectKeyIdentifier
        {
            get
            {
                return this["subjectKeyIdentifier"].ToString();
            }

        }
    }
}
