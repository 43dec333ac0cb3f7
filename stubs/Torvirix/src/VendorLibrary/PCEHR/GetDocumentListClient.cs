// Stand-in for the Torvirix vendor library (PCEHR): the client of the registry stored query that
// lists documents. The national PCEHR system cannot be reached here, so the call is answered by the
// PCEHR stand-in from the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Lists the documents on a PCEHR (registry stored query; build the request with
    /// <see cref="AdhocQueryBuilder"/>).
    /// </summary>
    public class GetDocumentListClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDocumentListClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public GetDocumentListClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Runs the query on the PCEHR of the IHI in the header. Errors other than those of the header
        /// come back in the registry error list of the answer.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The query.</param>
        /// <returns>The registry entries found, or the errors.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The request header was rejected.</exception>
        public AdhocQueryResponse GetDocumentList(CommonPcehrHeader header, AdhocQueryRequest request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("RegistryStoredQuery", header, PcehrSoapCall.ToElement(request), () => PcehrDocumentService.Query(header, request), r => PcehrSoapCall.ToElement(r));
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
