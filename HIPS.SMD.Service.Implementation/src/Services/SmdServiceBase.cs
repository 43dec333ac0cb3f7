using System.ServiceModel;
using HIPS.SMD.Service.Contract.Types;
using HIPS.SMD.Service.Contract.Types.Smd;
using HIPS.SMD.Service.Implementation.Client;
using HIPS.SMD.Service.Implementation.Configuration;
using HIPS.SMD.Service.Implementation.Data;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Services
{
    /// <summary>
    /// Base class for the secure messaging services. 
    /// The Implementation requires client certificates to be validated at the service method.
    /// Consequently, the secure messaging services must make a call to the certificate validator
    /// in the base class before passing control to the the derived classes.
    /// </summary>
    public class SmdServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmdServiceBase"/> class. This method checks the client certificate.
        /// </summary>
        /// <param name="internalService">if set to <c>true</c> [internal service].</param>
        /// <exception cref="System.ServiceModel.FaultException">This exception is thrown when the certificate cannot be validated.</exception>
        public SmdServiceBase(bool internalService)
        {
            // If this is an external secure messaing service, then allow anyone to connect, 
            // Else reject unless the client is a trusted internal client.
            if (internalService)
            {
                // Runs in the constructor, so an untrusted client is rejected before any operation
                // body executes.
                if (!CertificateUtility.IsInternalClientCertificate())
                {
                    // Code Item6 is used for a client certificate that is not trusted internally.
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item6, MessageUtility.GetMessage("E_0049"));
                }
            }

            // Check the configuration.
            SecureMessagingConfiguration.ValidateMandatorySections();
        }
    }
}
