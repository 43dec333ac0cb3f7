// Stand-in for the Torvirix vendor library (PCEHR): the client of the removeDocument service. The
// national PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in from
// the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Removes documents from a PCEHR.
    /// </summary>
    public class RemoveDocumentClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveDocumentClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public RemoveDocumentClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Removes a document the organisation uploaded from the PCEHR of the IHI in the header.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The document and the reason for its removal.</param>
        /// <returns>The answer, whose status code is PCEHR_SUCCESS.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR rejected the request.</exception>
        public removeDocumentResponse RemoveDocument(CommonPcehrHeader header, removeDocument request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("removeDocument", header, PcehrSoapCall.ToElement(request), () => PcehrDocumentService.Remove(header, request), r => PcehrSoapCall.ToElement(r));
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
