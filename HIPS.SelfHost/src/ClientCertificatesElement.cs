using System;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The endpoint behavior element "clientCertificates": the client credentials of a message-secured client
    /// endpoint, its own certificate and the service's, found by subject key identifier in the LocalMachine store
    /// (chain trust through <see cref="ChainTrustValidator"/>, no revocation check). Mono cannot apply the standard
    /// &lt;clientCredentials&gt; element (it builds an empty issuer identity certificate and throws), so this element
    /// sets the same credentials in code.
    /// </summary>
    public class ClientCertificatesElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Gets the subject key identifier of the client's certificate.
        /// </summary>
        [ConfigurationProperty("client", IsRequired = true)]
        public string Client
        {
            get { return (string)this["client"]; }
        }

        /// <summary>
        /// Gets the subject key identifier of the service's certificate.
        /// </summary>
        [ConfigurationProperty("service", IsRequired = true)]
        public string Service
        {
            get { return (string)this["service"]; }
        }

        /// <summary>
        /// Gets the type of the behavior.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(ClientCredentials); }
        }

        /// <summary>
        /// Creates the client credentials.
        /// </summary>
        /// <returns>The behavior.</returns>
        protected override object CreateBehavior()
        {
            var credentials = new ClientCredentials();
            credentials.ClientCertificate.SetCertificate(StoreLocation.LocalMachine, StoreName.My, X509FindType.FindBySubjectKeyIdentifier, this.Client);
            credentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.LocalMachine, StoreName.My, X509FindType.FindBySubjectKeyIdentifier, this.Service);
            credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
            credentials.ServiceCertificate.Authentication.CustomCertificateValidator = new ChainTrustValidator();
            credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
            return credentials;
        }
    }
}
