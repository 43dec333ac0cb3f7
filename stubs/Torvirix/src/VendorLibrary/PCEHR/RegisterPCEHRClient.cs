// Stand-in for the Torvirix vendor library (PCEHR): the client of the registerPCEHR service. The
// national PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in from
// the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.RegisterPCEHR;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Registers individuals for a PCEHR.
    /// </summary>
    public class RegisterPCEHRClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterPCEHRClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public RegisterPCEHRClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
        {
            call = new PcehrSoapCall(endpointUri, signingCertificate);
        }

        /// <summary>
        /// Gets the SOAP request and response of the last call; they stay readable after
        /// <see cref="Close"/>.
        /// </summary>
        public SoapMessages SoapMessages
        {
            get { return call.Messages; }
        }

        /// <summary>
        /// Registers the individual of the IHI in the header, or else the individual the request's
        /// demographics identify, for a new PCEHR.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The individual, the representative of a dependant, and the assertions.</param>
        /// <returns>The answer, with the identity verification code of the new PCEHR.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR refused the registration.</exception>
        public registerPCEHRResponse RegisterPCEHR(CommonPcehrHeader header, registerPCEHR request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("registerPCEHR", header, PcehrSoapCall.ToElement(request), () => PcehrRecordService.Register(header, request), r => PcehrSoapCall.ToElement(r));
        }

        /// <summary>
        /// Closes the client; the messages of the last call stay readable.
        /// </summary>
        public void Close()
        {
            closed = true;
        }
    }
}
