// Stand-in for the Torvirix vendor library (PCEHR): the client of the gainPCEHRAccess service. The
// national PCEHR system cannot be reached here, so the call is answered by the PCEHR stand-in from
// the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Gains access to a PCEHR for the organisation in the request header.
    /// </summary>
    public class GainPCEHRAccessClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="GainPCEHRAccessClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public GainPCEHRAccessClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Gains access to the PCEHR of the IHI in the header: without a code when the request has no
        /// authorisation details, else with the access code or as emergency access.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">How access is sought.</param>
        /// <param name="individual">The individual whose PCEHR the organisation gained access to.</param>
        /// <returns>The status, whose code is PCEHR_SUCCESS.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The PCEHR refused access.</exception>
        public responseStatusType GainPCEHRAccess(CommonPcehrHeader header, gainPCEHRAccessPCEHRRecord request, out gainPCEHRAccessResponseIndividual individual)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            gainPCEHRAccessResponseIndividual answered = null;
            responseStatusType status = call.Run(
                "gainPCEHRAccess",
                header,
                PcehrSoapCall.Wrap("gainPCEHRAccess", Namespace, PcehrSoapCall.ToElement(request ?? new gainPCEHRAccessPCEHRRecord())),
                () => PcehrRecordService.GainAccess(header, request, out answered),
                r => PcehrSoapCall.Wrap("gainPCEHRAccessResponse", Namespace, PcehrSoapCall.ToElement(r, "responseStatus"), PcehrSoapCall.ToElement(answered)));
            individual = answered;
            return status;
        }

        /// <summary>
        /// The namespace of the gainPCEHRAccess messages.
        /// </summary>
        private const string Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03";

        /// <summary>
        /// Closes the client; the messages of the last call stay readable.
        /// </summary>
        public void Close()
        {
            closed = true;
        }
    }
}
