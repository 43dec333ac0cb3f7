using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.Certificate;

namespace HIPS.Decrypter.Service.Implementation.Configuration
{
    /// <summary>
    /// Gives the decrypter its configuration: the certificate section of the secure messaging
    /// group, whose internal certificates are the ones whose private keys may decrypt messages.
    /// </summary>
    public static class SecureMessagingConfiguration
    {
        /// <summary>
        /// Gets the certificate configuration; an empty one when the section is absent.
        /// </summary>
        public static CertificateConfigSection CertificateConfiguration
        {
            get
            {
                return (CertificateConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/certificateConfigSection") ?? new CertificateConfigSection();
            }
        }
    }
}
