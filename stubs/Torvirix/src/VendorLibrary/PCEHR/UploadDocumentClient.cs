// Stand-in for the Torvirix vendor library (PCEHR): the client of the repository upload
// (provide and register document set), with the building of an upload request from a signed
// package. The national PCEHR system cannot be reached here, so the call is answered by the PCEHR
// stand-in from the request and its store (see StandIn/PcehrStore).
using System;
using System.Security.Cryptography.X509Certificates;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;
using Torvirix.VendorLibrary.PCEHR.StandIn;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Uploads documents, and new versions of documents, to a PCEHR.
    /// </summary>
    public class UploadDocumentClient
    {
        private readonly PcehrSoapCall call;

        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadDocumentClient"/> class.
        /// </summary>
        /// <param name="endpointUri">The address of the service.</param>
        /// <param name="signingCertificate">The organisation's certificate that signs the requests.</param>
        /// <param name="tlsCertificate">The organisation's certificate for the TLS connection.</param>
        public UploadDocumentClient(Uri endpointUri, X509Certificate2 signingCertificate, X509Certificate2 tlsCertificate)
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
        /// Builds the upload request of a new document from its signed package (an IHE XDM zip
        /// with CDA_ROOT.XML); the registry metadata is read from the CDA document.
        /// </summary>
        /// <param name="package">The signed package.</param>
        /// <param name="formatCode">The format code of the document.</param>
        /// <param name="formatCodeName">The name of the format.</param>
        /// <param name="facilityType">The kind of facility the document comes from.</param>
        /// <param name="practiceSetting">The clinical specialty the document comes from.</param>
        /// <returns>The request.</returns>
        /// <exception cref="ArgumentException">The package or its CDA document cannot be read.</exception>
        public ProvideAndRegisterDocumentSetRequestType CreateRequestForNewDocument(byte[] package, string formatCode, string formatCodeName, HealthcareFacilityTypeCodes facilityType, PracticeSettingTypes practiceSetting)
        {
            return CreateRequestForReplacement(package, formatCode, formatCodeName, facilityType, practiceSetting, null);
        }

        /// <summary>
        /// Builds the upload request of a new version of a document from its signed package; the
        /// new version replaces the version named.
        /// </summary>
        /// <param name="package">The signed package.</param>
        /// <param name="formatCode">The format code of the document.</param>
        /// <param name="formatCodeName">The name of the format.</param>
        /// <param name="facilityType">The kind of facility the document comes from.</param>
        /// <param name="practiceSetting">The clinical specialty the document comes from.</param>
        /// <param name="documentIdToReplace">The unique id (OID form) of the version to replace; null for a new document.</param>
        /// <returns>The request.</returns>
        /// <exception cref="ArgumentException">The package or its CDA document cannot be read.</exception>
        public ProvideAndRegisterDocumentSetRequestType CreateRequestForReplacement(byte[] package, string formatCode, string formatCodeName, HealthcareFacilityTypeCodes facilityType, PracticeSettingTypes practiceSetting, string documentIdToReplace)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            CdaDocumentReader cda;
            try
            {
                cda = CdaDocumentReader.FromPackage(package);
            }
            catch (PcehrFault ex)
            {
                throw new ArgumentException(ex.Message, "package");
            }

            string entryUuid = "urn:uuid:" + Guid.NewGuid();
            ExtrinsicObjectType entry = XdsEntries.FromCda(entryUuid, cda, formatCode, formatCodeName, PcehrCodes.Of(facilityType)[0], PcehrCodes.Of(practiceSetting)[0]);
            return new ProvideAndRegisterDocumentSetRequestType
            {
                SubmitObjectsRequest = new SubmitObjectsRequest
                {
                    RegistryObjectList = new RegistryObjectListType
                    {
                        ExtrinsicObject = new[] { entry },
                        Association = documentIdToReplace == null ? null : new[]
                        {
                            new AssociationType1
                            {
                                id = "urn:uuid:" + Guid.NewGuid(),
                                associationType = XdsMetadataHelper.ReplaceAssociationType,
                                sourceObject = entryUuid,
                                targetObject = documentIdToReplace
                            }
                        }
                    }
                },
                Document = new[] { new ProvideAndRegisterDocumentSetRequestTypeDocument { id = entryUuid, Value = package } }
            };
        }

        /// <summary>
        /// Uploads the documents of the request to the PCEHR of the IHI in the header. Errors other
        /// than those of the header come back in the registry error list of the answer.
        /// </summary>
        /// <param name="header">The request header.</param>
        /// <param name="request">The upload.</param>
        /// <returns>The status, or the errors.</returns>
        /// <exception cref="System.ServiceModel.FaultException{StandardErrorType}">The request header was rejected.</exception>
        public RegistryResponseType UploadDocument(CommonPcehrHeader header, ProvideAndRegisterDocumentSetRequestType request)
        {
            if (closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            return call.Run("ProvideAndRegisterDocumentSet-b", header, PcehrSoapCall.ToElement(request), () => PcehrDocumentService.Upload(header, request), r => PcehrSoapCall.ToElement(r));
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
