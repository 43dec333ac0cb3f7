using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.Validator;

namespace HIPS.SMD.Service.Implementation.Configuration.Certificate
{
    /// <summary>
    /// Configuration section holding the internal certificates and peer trust validation settings.
    /// </summary>
    public class CertificateConfigSection : SmdConfigSectionBase
    {

        /// <summary>
        /// Collection of subject key identifiers for the client certificates that belong to the senders organisation.
        /// </summary>
        [ConfigurationProperty("internalOrganisationClientCertificates")]
        public InternalCertificatesCollection InternalCertificates
        {
            // No validator is attached here. The non-empty rule is applied instead by
            // SecureMessagingConfiguration.ValidateMandatorySections.
            get
            {
                return this["internalOrganisationClientCertificates"] as InternalCertificatesCollection;
            }
        }

        /// <summary>
        /// If peer trust validation should occur for the in-bound request or response.
        /// </summary>
        [ConfigurationProperty("performPeerTrustValidation", DefaultValue = false)]
        public bool PerformPeerTrustValidation
        {
            // When the attribute is absent this defaults to false.
            get
            {
                return (bool)this["performPeerTrustValidation"];
            }
        }

        /// <summary>
        /// Collection of OIDs to be used in peer trust validation
        /// </summary>
        [ConfigurationProperty("certificatePolicyOids")]
        public CertificatePolicyOidCollection CertificatePolicyOids
        {
            get
            {
                return this["certificatePolicyOids"] as CertificatePolicyOidCollection;
            }
        }

        /// <summary>
        /// Intentionally empty. The certificate rules are enforced elsewhere.
        /// </summary>
        public override void ValidateConfiguration()
        {

        }
    }

}
