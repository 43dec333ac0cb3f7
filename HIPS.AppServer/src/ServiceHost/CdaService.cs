/*
 * Each operation validates the request through the base class before its try block, so an invalid
 * request reaches the caller as an InvalidRequestFault with no log entry. Inside the try, the
 * contract user is mapped to UserDetails first. The contract data is then mapped to the common
 * business models, and a CdaDocumentService or DischargeSummaryService built for that user does
 * the work. Its result is mapped back to a contract DTO inside a Success response. The user is
 * declared before the try so the catch can log it; if mapping the user throws, the entry is
 * written with a null user. No state is shared between calls, because each operation builds its
 * own business service.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.AppServer.ServiceHost.Utility;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Cda;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using CdaAttachment = HIPS.CommonSchemas.Cda.CdaAttachment;
using CdaDocument = HIPS.CommonSchemas.Cda.CdaDocument;
using CdaHeaderMetadata = HIPS.CommonSchemas.Cda.CdaHeaderMetadata;
using DtoCdaDocument = HIPS.ServiceContracts.Common.DTO.CdaDocument;
using DtoCdaDocumentContent = HIPS.ServiceContracts.Common.DTO.CdaDocumentContent;
using DtoCdaDocumentDetails = HIPS.ServiceContracts.Common.DTO.CdaDocumentDetails;
using DtoCdaPackage = HIPS.ServiceContracts.Common.DTO.CdaPackage;
using ResponseStrings = HIPS.AppServer.HIPSServiceHost.Services.ResponseStrings;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The CDA service: packages a CDA document for exchange (signed with the hospital's HPI-O
    /// certificate, optionally wrapped in an HL7 MDM message), unpackages and reads a received
    /// one, and builds a level 1A discharge summary around a PDF document. Every failure is
    /// logged and rethrown as a typed WCF fault.
    /// </summary>
    public class CdaService : BaseService, ICdaService
    {
        /// <summary>
        /// Packages the document in the requested format for the hospital named by the request.
        /// </summary>
        public PackageCdaResponse PackageCdaDocument(PackageCdaRequest request)
        {
            ValidateRequest(request);

            UserDetails user = null;
            try
            {
                // The user is mapped before the metadata, so a failure in the metadata mapping is
                // still logged against the calling user.
                user = request.User.Map<UserDetails>();
                var metadata = request.Map<CdaMetadata>();

                // Only the mapped metadata reaches Package, which returns the packaged content
                // alone.
                var content = new CdaDocumentService(user).Package(metadata);

                // The Format in the response is copied from the request, not read back from the
                // packaging result.
                return new PackageCdaResponse
                {
                    Status = ResponseStatus.Success,
                    Data = new DtoCdaPackage { Content = content, Format = request.Format }
                };
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToPackageCdaDocument, ex, user, LogMessage.Unknown);
                // Here every exception, including one thrown by a mapping step, becomes a
                // ServiceOperationFault. Only CreateDischargeSummaryLevel1A gives specific
                // exception types their own fault contracts.
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Unpackages a package of the given format into its document and attachments, checking
        /// the signature of a signed package.
        /// </summary>
        public UnpackageCdaResponse UnpackageCdaDocument(UnpackageCdaRequest request)
        {
            ValidateRequest(request);

            UserDetails user = null;
            try
            {
                user = request.User.Map<UserDetails>();

                // Only the package's content and its format reach the service, and the format is
                // converted with ToCommonModel rather than the object mapper.
                var document = new CdaDocumentService(user).Unpackage(request.Package.Content, request.Package.Format.ToCommonModel());

                return new UnpackageCdaResponse
                {
                    Status = ResponseStatus.Success,
                    Data = document.Map<DtoCdaDocument>()
                };
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUnpackageCdaDocument, ex, user, LogMessage.Unknown);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Reads the author, the document type and the patient of a CDA document.
        /// </summary>
        public GetCdaContentResponse GetCdaContent(GetCdaContentRequest request)
        {
            ValidateRequest(request);

            UserDetails user = null;
            try
            {
                user = request.User.Map<UserDetails>();
                // GetContent works on the common CdaDocument model, so the contract document is
                // mapped before the service is called.
                var document = request.Document.Map<CdaDocument>();

                var content = new CdaDocumentService(user).GetContent(document);

                return new GetCdaContentResponse
                {
                    Status = ResponseStatus.Success,
                    Data = content.Map<DtoCdaDocumentContent>()
                };
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToGetCdaDocumentContent, ex, user, LogMessage.Unknown);
                // As in the other operations, the log entry is written before the fault is thrown,
                // so a failure is recorded even if the fault mapping itself throws.
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Builds a level 1A discharge summary around the PDF document for the patient's episode
        /// and returns it with its attachments, without uploading it.
        /// </summary>
        public CreateDischargeSummaryLevel1AResponse CreateDischargeSummaryLevel1A(CreateDischargeSummaryLevel1ARequest request)
        {
            ValidateRequest(request);

            UserDetails user = null;
            try
            {
                user = request.User.Map<UserDetails>();
                var cdaHeaderMetadata = request.CdaHeaderMetadata.Map<CdaHeaderMetadata>();
                var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
                // The attachments are mapped as one list, while the PDF document from the request
                // is passed to the service as it stands.
                var cdaAttachments = request.Attachments.Map<List<CdaAttachment>>();

                // The discharge summary is built and returned as document details, and nothing in
                // this method stores or sends it.
                var details = new DischargeSummaryService(user)
                    .CreateDischargeSummaryLevel1A(
                        request.PdfDocument,
                        cdaHeaderMetadata,
                        patientIdentifier,
                        cdaAttachments);

                return new CreateDischargeSummaryLevel1AResponse
                {
                    Status = ResponseStatus.Success,
                    Data = details.Map<DtoCdaDocumentDetails>()
                };
            }
            catch (PcehrServiceException pcehrEx)
            {
                // The catch clauses are tried in order, so each known exception type gets its own
                // fault contract: PCEHR service, HI service, item not found or invalid user. The
                // general Exception clause must stay last, because C# rejects a specific catch
                // placed after a more general one.
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToCreateDischargeSummaryLevel1A, pcehrEx, user, LogMessage.Unknown);
                throw pcehrEx.Map<FaultException<PcehrServiceFault>>();
            }
            catch (HiServiceException hiEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToCreateDischargeSummaryLevel1A, hiEx, user, LogMessage.Unknown);
                throw hiEx.Map<FaultException<HiServiceFault>>();
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToCreateDischargeSummaryLevel1A, infEx, user, LogMessage.Unknown);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToCreateDischargeSummaryLevel1A, invEx, user, LogMessage.Unknown);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                // Any other exception, including a mapping failure, falls back to the same
                // ServiceOperationFault that the other operations use.
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToCreateDischargeSummaryLevel1A, ex, user, LogMessage.Unknown);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }
    }
}
