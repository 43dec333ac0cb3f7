using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.Certificate
{
    /// <summary>
    /// One certificate policy, keyed by name, together with its OID string.
    /// </summary>
    public class CertificatePolicyOidElement : ConfigurationElement
    {
        /// <summary>
        /// Specifies the name of the certificate policy.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return this["name"].ToString(); }
        }

        /// <summary>
        /// Specifies the policy OID.
        /// </summary>
        [ConfigurationProperty("policyOid", IsRequired = true)]
        public string PolicyOid
        {
            get { return this["policyOid"].ToString(); }
        }
    }
}
