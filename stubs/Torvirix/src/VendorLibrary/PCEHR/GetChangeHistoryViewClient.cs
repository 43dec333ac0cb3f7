// Stand-in for the Torvirix vendor library (PCEHR): the client of the getChangeHistoryView service.
// The national PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in
// from the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.GetChangeHistoryView;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Reads the change history (the versions) of a document on a PCEHR.
    /// </summary>
    public class GetChangeHistoryViewClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetChangeHistoryViewClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public GetChangeHistoryViewClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Reads the versions of a document on the PCEHR of the IHI in the header, newest first.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The document.</param>
        /// <returns>The registry entries of the versions.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR rejected the request.</exception>
        public getChangeHistoryViewResponse GetChangeHistoryView(CommonPcehrHeader header, getChangeHistoryView request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("getChangeHistoryView", header, PcehrSoapCall.ToElement(request), () => PcehrDocumentService.ChangeHistory(header, request), r => PcehrSoapCall.ToElement(r));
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
