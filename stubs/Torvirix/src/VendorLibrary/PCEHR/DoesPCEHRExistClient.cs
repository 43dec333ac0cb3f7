// Stand-in for the Torvirix vendor library (PCEHR): the client of the doesPCEHRExist service. The
// national PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in from
// the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Finds out whether an individual has an advertised PCEHR.
    /// </summary>
    public class DoesPCEHRExistClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoesPCEHRExistClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public DoesPCEHRExistClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Finds out whether the individual of the IHI in the header has a PCEHR that is advertised, and
        /// what the organisation needs to gain access to it.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <returns>The answer.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR rejected the request.</exception>
        public doesPCEHRExistResponse DoesPCEHRExist(CommonPcehrHeader header)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return call.Run(
                "doesPCEHRExist",
                header,
                PcehrSoapCall.Wrap("doesPCEHRExist", "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03"),
                () => PcehrRecordService.DoesPcehrExist(header),
                r => PcehrSoapCall.ToElement(r));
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
