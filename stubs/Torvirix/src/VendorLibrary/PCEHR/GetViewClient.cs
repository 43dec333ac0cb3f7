// Stand-in for the Torvirix vendor library (PCEHR): the client of the getView service. The national
// PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in from the
// request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.GetView;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Reads views of a PCEHR: the XML views (pathology reports, diagnostic imaging reports, health
    /// record overview) and the CDA views (prescription and dispense view).
    /// </summary>
    public class GetViewClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetViewClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public GetViewClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Reads the view asked for of the PCEHR of the IHI in the header.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The view asked for and its parameters.</param>
        /// <returns>The view.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR rejected the request.</exception>
        public getViewResponse GetView(CommonPcehrHeader header, getView request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("getView", header, PcehrSoapCall.ToElement(request), () => PcehrViewService.GetView(header, request, call.SigningCertificate), r => PcehrSoapCall.ToElement(r));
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
