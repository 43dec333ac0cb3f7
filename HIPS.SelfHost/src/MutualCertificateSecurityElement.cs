using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The customBinding element "mutualCertificateSecurity": message security in which the caller signs with its
    /// certificate and the service's certificate protects the message (WS-Security 1.1 mutual certificate, no
    /// negotiation). Mono's configuration cannot build the standard &lt;security&gt; element (nor wsHttpBinding's),
    /// so this element builds the same binding element in code.
    /// </summary>
    public class MutualCertificateSecurityElement : BindingElementExtensionElement
    {
        /// <summary>
        /// Gets the type of the binding element.
        /// </summary>
        public override Type BindingElementType
        {
            get { return typeof(SymmetricSecurityBindingElement); }
        }

        /// <summary>
        /// Creates the security binding element of a message-secured WSHttpBinding with certificate clients.
        /// </summary>
        /// <returns>The binding element.</returns>
        protected override BindingElement CreateBindingElement()
        {
            var binding = new WSHttpBinding(SecurityMode.Message);
            binding.Security.Message.ClientCredentialType = MessageCredentialType.Certificate;
            binding.Security.Message.NegotiateServiceCredential = false;
            binding.Security.Message.EstablishSecurityContext = false;
            return binding.CreateBindingElements().Find<SecurityBindingElement>();
        }
    }
}
