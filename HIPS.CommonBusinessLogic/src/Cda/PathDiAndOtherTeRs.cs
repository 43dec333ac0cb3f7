/*
 * Builds CDA pathology result reports and diagnostic imaging reports from a caller's PDF and
 * structured results for one patient episode. Each public create method runs the same pipeline
 * outside any ambient transaction. It resolves the hospital and patient through PatientAccess,
 * fills missing header defaults from that data, and assembles the attachments and patient names.
 * It then saves the document details through DischargeSummaryService, maps the combined package to
 * the vendor report model, generates CDA XML and stores it as UTF-8 bytes. The only shared state
 * is the user given at construction, which both collaborators receive, and failures reach the
 * caller as HipsResponseException carrying a status.
 */
#region using ...

using System;


using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Transactions;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDAPackage.AllergiesIntolerances;
using Torvirix.VendorLibrary.CDAPackage.AdvancedCarePlanning;
using Torvirix.VendorLibrary.CDA.Generator;
using HIPS.CommonBusinessLogic.Mapping;
using Torvirix.VendorLibrary.CDA.Common.AdvancedCarePlanning;
using Torvirix.VendorLibrary.CDA.Common.Merge;
using PcehrAccessHelpers = HIPS.CommonBusinessLogic.Pcehr.Helpers;
using HIPS.CommonBusinessLogic.Singleton;

using HIPS.CommonSchemas;
using HIPS.CommonSchemas.HpioAndHpii;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.CDA.Common.AllergiesAndAdverseReactions;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrDataStore.Schemas;
using HIPS.Configuration;
#endregion

namespace HIPS.CommonBusinessLogic.Cda
{
    //PathologyResultReport , DiagnosticImagingReport
    public class PDIUploadService
    {

        /// <summary>
        /// Caller identity handed to PatientAccess and DischargeSummaryService on each create call;
        /// it is set once in the constructor and never reassigned.
        /// </summary>
        private UserDetails User;

        public PDIUploadService(UserDetails user)
        {
            User = user;
        }


        //Create Pathology Result Report
        public CdaPathDIDocumentDetails CreatePathologyResultReport(byte[] pdfDocument, CdaHeaderMetadata metaData, PatientIdentifierBase patientIdentifier, OrderDetails orderDetails, List<PathologyTestResult> pathologyTestResult, string requestingHospitalPatientMrn, List<CdaAttachment> attachments,  string reportResultStatus, String patientIndigenousStatus, Episode episode)
        {
            // Returns a package whose CdaDocumentDetails carries the looked-up hospital, patient,
            // episode, attachments, names and generated CDA bytes, next to the caller's order
            // details, test results and result status. documentDetails is declared outside the try
            // so the catch blocks can write its Status into the response they throw.
            CdaPathDIDocumentDetails pathPackage = new CdaPathDIDocumentDetails();
            CdaDocumentDetails documentDetails = new CdaDocumentDetails();

            // Suppress keeps the lookups and the save below out of any ambient transaction the
            // caller holds, so they succeed or fail on their own. The scope is disposed when the
            // using block exits, including on the return path.
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                try
                {
                    
                    documentDetails.Metadata = metaData;
                   
                    documentDetails.PatientIdentifier = patientIdentifier;
                   
                    documentDetails.PatientIndigenousStatus = patientIndigenousStatus;
                    //Get Patient ,Organisation and Medicare
                    var patientAccess = new PatientAccess(User);
                    Hospital hospital;
                    // GetHospital reports failure through the returned status rather than by
                    // throwing. The check below turns any non-success into a
                    // HipsResponseException, which the first catch rethrows unchanged.
                    documentDetails.Status = patientAccess.GetHospital(patientIdentifier, out hospital);

                    // Exit if Hospital retrieval was not successful.
                    if (documentDetails.Status.Status != HipsResponseIndicator.Success) throw new HipsResponseException(documentDetails.Status);

                    HospitalPatient hospitalPatient;
                    PatientMaster patientMaster;
                    // This lookup needs the hospital from the previous step, so the two lookups
                    // must run in this order; the returned status replaces the hospital one.
                    documentDetails.Status = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);

                    // Exit if patient retrieval was not successful.

                    if (documentDetails.Status.Status != HipsResponseIndicator.Success) throw new HipsResponseException(documentDetails.Status);

                    documentDetails.HospitalPatient = hospitalPatient;
                    documentDetails.Hospital = hospital;
                    documentDetails.PatientMaster = patientMaster;

                    // A missing episode is reported as ItemNotFound in a new response, not through
                    // the status from the lookups.
                    if (episode == null)
                    {

                        string.Format(ResponseStrings.UnableToGetEpisode, documentDetails.Metadata.AdmissionDateTime,
                            documentDetails.PatientIdentifier, hospital.Description);
                        throw new HipsResponseException(new HipsResponse(HipsResponseIndicator.ItemNotFound));
                    }
                    documentDetails.Episode = episode;
                    
                  
                    // sets patientContactDetails to the first contact detail of the patient if the CDA metadata doesn't explicitly say otherwise
                    if (documentDetails.Metadata.PatientContactDetails == null)
                    {
                        // Takes the first contact whose Detail is neither null nor empty, in the
                        // order the Contacts collection yields them. Metadata that already carries
                        // contact details skips this step entirely.
                        var telephoneContact = patientMaster.Contacts.FirstOrDefault((a) => !string.IsNullOrEmpty(a.Detail));
                        documentDetails.Metadata.PatientContactDetails = telephoneContact.Map<ElectronicCommunicationDetail>();
                    }

                    documentDetails.Mrn = hospitalPatient.Mrn;
                    // Populate Provider defaults setting ...
                    new List<HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingProvider>
                    {
                        // Null entries are allowed in this list because the lambda skips them.
                        documentDetails.Metadata.DocumentAuthor,
                        documentDetails.Metadata.ResponsibleHealthProfessional,
                        documentDetails.Metadata.LegalAuthenticator
                    }.ForEach(provider =>
                    {
                        // A provider gets the hospital's HPI-O and name only when both employer
                        // fields are missing; a provider with either one already set is left as it
                        // is.
                        if (provider != null && provider.EmployerHpio == null && provider.EmployerName == null)
                        {
                            provider.EmployerHpio = documentDetails.Hospital.HpiO;
                            provider.EmployerName = documentDetails.Hospital.HpioName;
                        }
                    });
                    //Creating Attachments for the document to be added to the request  ...

                    var pdfAttachment = new CdaAttachment
                    {
                        AttachmentType = AttachmentType.EncapsulatedPdf,
                        Content = pdfDocument,
                        FileName = "content.pdf",               
                    };
                    // The PDF always comes first in the attachment list, followed by any caller
                    // attachments in their given order; a null list leaves the PDF on its own.
                    documentDetails.Attachments = new List<CdaAttachment>();
                    documentDetails.Attachments.Add(pdfAttachment);
                    if (attachments != null)
                    {
                        documentDetails.Attachments.AddRange(attachments);
                    }
                  
                    
                    if (attachments != null)
                    {
                        if (!attachments.Any((i) => i.AttachmentType == AttachmentType.EncapsulatedPdf))
                        {
                            var hospitalLogoAttachment = new CdaAttachment
                            {
                                AttachmentType = AttachmentType.Image,
                              
                                Caption = "Organisation Logo",
                                Content = hospital.Logo,
                                FileName = "logo.png"
                            };
                        }
                    }

                    //Populating and Processing data for the Document to upload
                    var legalName = documentDetails.PatientMaster.LegalName.Map<IndividualName>();
                    var currentName = documentDetails.PatientMaster.CurrentName.Map<IndividualName>();

                    // Usage is set after mapping, so whatever the mapper produced for it is
                    // overwritten.
                    legalName.Usage = IndividualNameUsage.Legal;
                    currentName.Usage = IndividualNameUsage.UsualOrKnownBy;

                    documentDetails.PatientNames = new List<IndividualName>();
                    documentDetails.PatientNames.Add(legalName);

                    // The legal name is always the first entry. For example, a patient whose
                    // current name matches the legal name ends up with one entry, and one with a
                    // different current name gets two: legal, then usual.
                    if (legalName.IsMateriallyDifferentFrom(currentName))
                    {
                        documentDetails.PatientNames.Add(currentName); // Only include currentName if it is different from the existing legalName.
                    }

                  
                    // The narrative points readers to the attached PDF rather than rendering the
                    // results as text.
                    documentDetails.EventNarrativeText = "See attached Pathology Result Report";

                    // Caller-supplied values go straight onto the package; the result status is
                    // carried in a new RelatedDocumentDetails.
                    pathPackage.RequestingHospitalPatientMrn = requestingHospitalPatientMrn;
                    pathPackage.OrderDetails = orderDetails;
                    pathPackage.PathologyTestResult = pathologyTestResult;
                    pathPackage.RelatedDocumentDetails = new RelatedDocumentDetails();
                    pathPackage.RelatedDocumentDetails.ResultStatus = reportResultStatus;
                    // The format code comes from the shared settings singleton, and each report
                    // kind reads its own setting.
                    documentDetails.DocumentFormatCode = Settings.Instance.PathologyReportDocumentFormatCode;

                    // Details are saved under the pathology report document type before any CDA is
                    // generated, so a failed save stops generation. Single throws unless exactly
                    // one document type has that code, and the general catch reports that as
                    // InvalidCdaDocument.
                    var dischargeSummary = new DischargeSummaryService(User);

                    //Saving the details using dischargeService

                    dischargeSummary.SaveDocumentDetails(documentDetails, ListSingleton.Instance.AllDocumentTypes.Single((a) => a.Code == DocumentTypeCodes.PathologyReport));
                    // This must be set before mapping, because PopulatePathologyResultReport maps
                    // the whole package, including these details.
                    pathPackage.CdaDocumentDetails = documentDetails;

                    var cdaDocument = CDAGenerator.GeneratePathologyResultReport(PopulatePathologyResultReport(pathPackage));

                    // The generated XML is stored as bytes on the same details object the package
                    // returns.
                    documentDetails.CdaDocumentXmlBytes = ConvertToBinary(cdaDocument);


                }
                catch (HipsResponseException)
                {
                    // Responses already built above pass through unchanged and keep their specific
                    // status.
                    throw;
                }
                catch (ItemNotFoundException)
                {
                    // Rethrown as is, so it is not turned into an InvalidCdaDocument status by the
                    // general catch below.
                    throw;
                }
                catch (ValidationException validationException)
                {
                    // Validation failures from mapping or generation reuse the status object set
                    // by the patient lookup, replacing its indicator and putting the joined
                    // validation messages in HipsErrorMessage.
                    documentDetails.Status.Status = HipsResponseIndicator.MergeCdaValidationFailure;
                    documentDetails.Status.HipsErrorMessage = validationException.GetMessagesString();
                    throw new HipsResponseException(documentDetails.Status);
                }
                catch (Exception exception)
                {
                    // Any other exception becomes InvalidCdaDocument, with the exception message,
                    // the inner message when there is one, and the type name as response code. For
                    // example, an InvalidOperationException from Single gives ResponseCode
                    // "InvalidOperationException" and a null ResponseCodeDetails when it has no
                    // inner exception.
                    documentDetails.Status.Status = HipsResponseIndicator.InvalidCdaDocument;
                    documentDetails.Status.HipsErrorMessage = exception.Message;
                    documentDetails.Status.ResponseCodeDetails = exception.InnerException == null
                        ? null
                        : exception.InnerException.Message;
                    documentDetails.Status.ResponseCode = exception.GetType().Name;

                    throw new HipsResponseException(documentDetails.Status);
                }
             
                // Reached only when the try completes without throwing.
                pathPackage.CdaDocumentDetails = documentDetails;

                return pathPackage;
            }
        }

        //Create DiagnosticImaging Report

        public CdaPathDIDocumentDetails CreateDiagnosticImagingReport(byte[] pdfDocument, CdaHeaderMetadata metaData, PatientIdentifierBase patientIdentifier, OrderDetails orderDetails, List<ImagingExamResult> imagingExamResult, string requestingHospitalPatientMrn, List<CdaAttachment> attachments, string reportResultStatus, String patientIndigenousStatus, Episode episode)
        {
            // Runs the same pipeline as the pathology method. It differs only in the imaging exam
            // results, the narrative text, the format code, the document type used for saving and
            // the generator call, so a change to one method usually needs the same change in the
            // other.
            CdaPathDIDocumentDetails pathPackage = new CdaPathDIDocumentDetails();
            CdaDocumentDetails documentDetails = new CdaDocumentDetails();

            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                try
                {

                    documentDetails.Metadata = metaData;
                    
                    documentDetails.PatientIdentifier = patientIdentifier;
                   
                    documentDetails.PatientIndigenousStatus = patientIndigenousStatus;
                    //Get Patient ,Organisation and Medicare
                    var patientAccess = new PatientAccess(User);
                    Hospital hospital;
                    // As in the pathology method, a failed hospital lookup is returned as a status
                    // and turned into an exception just below.
                    documentDetails.Status = patientAccess.GetHospital(patientIdentifier, out hospital);

                    // Exit if Hospital retrieval was not successful.
                    if (documentDetails.Status.Status != HipsResponseIndicator.Success) throw new HipsResponseException(documentDetails.Status);

                    HospitalPatient hospitalPatient;
                    PatientMaster patientMaster;
                    // Depends on the hospital found above, so the two lookups must run in this
                    // order.
                    documentDetails.Status = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);

                    // Exit if patient retrieval was not successful.

                    if (documentDetails.Status.Status != HipsResponseIndicator.Success) throw new HipsResponseException(documentDetails.Status);

                    documentDetails.HospitalPatient = hospitalPatient;
                    documentDetails.Hospital = hospital;
                    documentDetails.PatientMaster = patientMaster;

                    // A null episode stops processing with an ItemNotFound response before any
                    // names or attachments are built.
                    if (episode == null)
                    {

                        string.Format(ResponseStrings.UnableToGetEpisode, documentDetails.Metadata.AdmissionDateTime,
                            documentDetails.PatientIdentifier, hospital.Description);
                        throw new HipsResponseException(new HipsResponse(HipsResponseIndicator.ItemNotFound));
                    }
                    documentDetails.Episode = episode;
                  
                    // sets patientContactDetails to the first contact detail of the patient if the CDA metadata doesn't explicitly say otherwise
                    if (documentDetails.Metadata.PatientContactDetails == null)
                    {
                        // Same rule as the pathology method: the first contact with a non-empty
                        // Detail, used only when the metadata supplies none.
                        var telephoneContact = patientMaster.Contacts.FirstOrDefault((a) => !string.IsNullOrEmpty(a.Detail));
                        documentDetails.Metadata.PatientContactDetails = telephoneContact.Map<ElectronicCommunicationDetail>();
                    }

                    documentDetails.Mrn = hospitalPatient.Mrn;
                    // Populate Provider defaults setting ...
                    new List<HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingProvider>
            {
                documentDetails.Metadata.DocumentAuthor,
                documentDetails.Metadata.ResponsibleHealthProfessional,
                documentDetails.Metadata.LegalAuthenticator
            }.ForEach(provider =>
            {
                // Only providers missing both employer fields are filled from the hospital, and
                // null providers are skipped.
                if (provider != null && provider.EmployerHpio == null && provider.EmployerName == null)
                {
                    provider.EmployerHpio = documentDetails.Hospital.HpiO;
                    provider.EmployerName = documentDetails.Hospital.HpioName;
                }
            });
                    //Creating Attachments for the document to be added to the request  ...

                  
                    var pdfAttachment = new CdaAttachment
                    {
                        AttachmentType = AttachmentType.EncapsulatedPdf,
                        Content = pdfDocument,
                        FileName = "content.pdf",
                    };
                    // The PDF is always the first attachment, and caller attachments follow in
                    // order when the list is not null.
                    documentDetails.Attachments = new List<CdaAttachment>();
                    documentDetails.Attachments.Add(pdfAttachment);
                    if (attachments != null)
                    {
                        documentDetails.Attachments.AddRange(attachments);
                    }

                   

                    if (attachments == null || !attachments.Any((i) => i.AttachmentType == AttachmentType.EncapsulatedPdf))
                    {
                        var hospitalLogoAttachment = new CdaAttachment
                        {
                            AttachmentType = AttachmentType.Image,
                          
                            Caption = "Organisation Logo",
                            Content = hospital.Logo,
                            FileName = "logo.png"
                        };
                    }

                    //Populating and Processing data for the Document to upload
                    var legalName = documentDetails.PatientMaster.LegalName.Map<IndividualName>();
                    var currentName = documentDetails.PatientMaster.CurrentName.Map<IndividualName>();

                    // Usage values overwrite whatever the mapper set, marking one name as legal
                    // and the other as usual.
                    legalName.Usage = IndividualNameUsage.Legal;
                    currentName.Usage = IndividualNameUsage.UsualOrKnownBy;

                    documentDetails.PatientNames = new List<IndividualName>();
                    documentDetails.PatientNames.Add(legalName);

                    // With a current name that differs materially from the legal one, the list
                    // holds two names; otherwise it holds only the legal name.
                    if (legalName.IsMateriallyDifferentFrom(currentName))
                    {
                        documentDetails.PatientNames.Add(currentName); // Only include currentName if it is different from the existing legalName.
                    }
                    // The narrative refers readers to the attached imaging report instead of
                    // rendering the exam results as text.
                    documentDetails.EventNarrativeText = "See attached Diagnostic Imaging Examination Report";

                    pathPackage.RequestingHospitalPatientMrn = requestingHospitalPatientMrn;
                    pathPackage.OrderDetails = orderDetails;
                    pathPackage.ImagingExamResult = imagingExamResult;
                    pathPackage.RelatedDocumentDetails = new RelatedDocumentDetails();
                    pathPackage.RelatedDocumentDetails.ResultStatus = reportResultStatus;
                    // Reads the diagnostic imaging format code from settings instead of the
                    // pathology one.
                    documentDetails.DocumentFormatCode = Settings.Instance.DiagnosticImagingReportDocumentFormatCode;

                    // Saved under the diagnostic imaging document type, and Single needs exactly
                    // one type with that code. The save happens before the CDA is generated.
                    var dischargeSummary = new DischargeSummaryService(User);

                    //Saving the details using dischargeService

                    dischargeSummary.SaveDocumentDetails(documentDetails, ListSingleton.Instance.AllDocumentTypes.Single((a) => a.Code == DocumentTypeCodes.DiagnosticImagingReport));
                    // This must be set before PopulateDiagnosticImagingReport maps the package,
                    // because the mapping reads these details from it.
                    pathPackage.CdaDocumentDetails = documentDetails;

                    var cdaDocument = CDAGenerator.GenerateDiagnosticImagingReport(PopulateDiagnosticImagingReport(pathPackage));

                    documentDetails.CdaDocumentXmlBytes = ConvertToBinary(cdaDocument);


                }
                catch (HipsResponseException)
                {
                    throw;
                }
                catch (ItemNotFoundException)
                {
                    throw;
                }
                catch (ValidationException validationException)
                {
                    // As in the pathology method, validation messages are joined into
                    // HipsErrorMessage under MergeCdaValidationFailure.
                    documentDetails.Status.Status = HipsResponseIndicator.MergeCdaValidationFailure;
                    documentDetails.Status.HipsErrorMessage = validationException.GetMessagesString();
                    throw new HipsResponseException(documentDetails.Status);
                }
                catch (Exception exception)
                {
                    // Other exceptions become InvalidCdaDocument, with the message, any inner
                    // message and the exception type name copied into the status.
                    documentDetails.Status.Status = HipsResponseIndicator.InvalidCdaDocument;
                    documentDetails.Status.HipsErrorMessage = exception.Message;
                    documentDetails.Status.ResponseCodeDetails = exception.InnerException == null
                        ? null
                        : exception.InnerException.Message;
                    documentDetails.Status.ResponseCode = exception.GetType().Name;

                    throw new HipsResponseException(documentDetails.Status);
                }

                pathPackage.CdaDocumentDetails = documentDetails;

                return pathPackage;
            }
        }
        /// <summary>
        /// Maps the whole package, header details included, to the vendor pathology report model
        /// that CDAGenerator consumes. Any exception from the mapping reaches the calling method's
        /// catch blocks.
        /// </summary>
        private PathologyResultReport PopulatePathologyResultReport(CdaPathDIDocumentDetails details)
        {

            return details.Map<PathologyResultReport>();
        }

        /// <summary>
        /// Serialises the generated XML document to a byte array held in memory.
        /// </summary>
        private static byte[] ConvertToBinary(XmlDocument cdaDocument)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                var xmlWriterSettings = new XmlWriterSettings();
                // UTF8Encoding(false) writes UTF-8 without a byte order mark, so the bytes begin
                // directly with the XML.
                xmlWriterSettings.Encoding = new System.Text.UTF8Encoding(false);


                // The writer is disposed before ToArray is called, so all buffered output is
                // flushed into the stream first.
                using (var xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
                {
                    cdaDocument.Save(xmlWriter);
                }

                return memoryStream.ToArray();
            }
        }
        /// <summary>
        /// Imaging counterpart of PopulatePathologyResultReport: it maps the same package shape to
        /// the vendor imaging report model.
        /// </summary>
        private DiagnosticImagingReport PopulateDiagnosticImagingReport(CdaPathDIDocumentDetails details)
        {

            return details.Map<DiagnosticImagingReport>();
        }

    }

    /// <summary>
    /// Lists three healthcare identifier kinds and is internal, so it is visible only within this
    /// assembly. Declaration order fixes the underlying values: HpiI is 0, HpiO is 1 and Ihi is 2.
    /// </summary>
    internal enum HiType
    {
        /// <summary>
        /// HPI-I - Healthcare Provider - Individual
        /// </summary>
        HpiI,

        /// <summary>
        /// HPI-O - Healthcare Provider - Organisation
        /// </summary>
        HpiO,

        /// <summary>
        /// IHI - Individual Healthcare Identifier
        /// </summary>
        Ihi
    }

}
