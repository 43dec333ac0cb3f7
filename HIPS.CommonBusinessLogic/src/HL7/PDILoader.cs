/*
 * Turns one HL7 pathology or imaging result message into stored patient, episode and order records
 * plus the CDA header, order and result data a caller needs to build a report. Process opens one
 * SQL transaction and, inside it, resolves the patient identifiers, finds or creates the patient
 * and episode, then walks every order group and observation to build results, providers and
 * metadata and to save the CDA set number and filler order numbers. Only after that transaction
 * commits does it run the IHI checks against the patient and the PCEHR existence check. Provider
 * HPI-I handling, identifier selection and the Luhn check digit are helpers called from inside
 * this flow. Failures surface as typed info or error exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonBusinessLogic.Hpii;
using HIPS.CommonBusinessLogic.Mapping;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.HL7.Common;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.HL7.Common.Segment;
using HIPS.HL7.Common.SegmentGroup;
using HIPS.HpiiSchemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrDataStore.Schemas.Schemas;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.Common;
using HealthProviderIndividual = HIPS.PcehrDataStore.Schemas.HealthProviderIndividual;

namespace HIPS.CommonBusinessLogic.HL7
{
    /// <summary>
    /// Loader for result messages; each call to Process works on its own command and transaction,
    /// so the instance keeps no per-message state besides the user.
    /// </summary>
    public class PDILoader : BaseDl
    {
        /// <summary>
        /// Kept so every loader, data-access and validation object created below acts for the same
        /// user passed to the base class.
        /// </summary>
        private readonly UserDetails user;
        /// <summary>
        /// Labels a test name taken from the primary coded element of the universal service
        /// identifier, so later consumers know which HL7 field it came from.
        /// </summary>
        private const string UNIVERSAL_SERVICE_ID_OBR_FIELD = "OBR-4.3";
        /// <summary>
        /// Labels a test name taken from the alternate coded element of the universal service
        /// identifier.
        /// </summary>
        private const string UNIVERSAL_SERVICE_ALTERNATE_ID_OBR_FIELD = "OBR-4.6";

        public PDILoader(UserDetails user)
            : base(user)
        {
            this.user = user;
        }

        /// <summary>
        /// Entry point; every out value is set before the IHI stage, so an IHI exception still
        /// leaves the database rows committed while the caller receives nothing.
        /// </summary>
        internal void Process(string documentTypeCode, HL7GenericPathMessage genericPathMessage, out CX secondaryId,
                              out Mrn patientMrn, out int hospitalId,
                              out CdaHeaderMetadata cdaHeaderMetadata, out OrderDetails orderDetails,
                              out List<ImagingExamResult> imagingExamResults, out List<PathologyTestResult> pathologyTestResults,
                              out string relatedDocumentStatus, out Episode episode)
        {
            bool isExistingPatientMaster, isExistingHospitalPatient, episodeCreated;
            PatientMaster patientMaster, oldPatientMaster;
            Hospital hospital;
            // Suppressing the ambient transaction keeps the explicit SqlTransaction below as the
            // only unit of work for the database steps.
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                using (SqlCommand command = Command)
                {
                    try
                    {
                        // Begins the transaction on the command's connection; both processing
                        // steps get this same transaction so all their writes commit or roll back
                        // together.
                        var transaction = command.Connection.BeginTransaction();
                        command.Transaction = transaction;
                        // Must run first: it supplies the patient master, hospital and episode
                        // that the order-group step depends on.
                        ProcessPatientIdentifiers(documentTypeCode, genericPathMessage, transaction, out patientMaster, out hospital, out episode, out patientMrn, out secondaryId, out isExistingPatientMaster, out isExistingHospitalPatient, out episodeCreated, out oldPatientMaster);
                        // Throws if the resolved hospital has no id, which lands in the catch
                        // below and rolls back.
                        hospitalId = hospital.HospitalId.Value;

                        ProcessOrderGroupDetails(documentTypeCode, genericPathMessage, transaction, hospital, episode, patientMaster,
                                                 out pathologyTestResults, out imagingExamResults, out orderDetails,
                                                 out cdaHeaderMetadata, out relatedDocumentStatus);
                        // Commit comes before the IHI stage, so rows written here persist even if
                        // the IHI checks later throw.
                        transaction.Commit();
                        command.Connection.Close();
                    }
                    catch (Exception ex)
                    {
                        // Transaction can still be null when BeginTransaction itself failed, so
                        // rollback is attempted only when one was attached.
                        if (command.Transaction != null)
                        {
                            command.Transaction.Rollback();
                        }
                        command.Connection.Close();
                        throw ex;
                    }
                }
                // Runs outside the database transaction; it uses flags captured above to decide
                // between registering, linking and updating the patient.
                try
                {
                    ProcessIHIDetails(genericPathMessage, isExistingPatientMaster, isExistingHospitalPatient,
                                      episodeCreated, hospital, oldPatientMaster, patientMaster);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Selects the primary and secondary identifiers from the message, then finds or creates
        /// the patient and the episode.
        /// </summary>
        private void ProcessPatientIdentifiers(string documentTypeCode,
                                               HL7GenericPathMessage message, SqlTransaction transaction,
                                               out PatientMaster patientMaster, out Hospital hospital,
                                               out Episode episode, out Mrn patientMrn, out CX secondaryId,
                                               out bool isExistingPatientMaster, out bool isExistingHospitalPatient,
                                               out bool episodeCreated, out PatientMaster oldPatientMaster)
        {
            // Wraps the PID segment in a PAS message only so the shared identifier extraction,
            // which takes that type, can read it.
            HL7GenericPasMessage pasMessage = new HL7GenericPasMessage { PatientIdentification = message.PatientIdentification };
            CX primaryId;
            ExtractPatientIdentifiers(pasMessage, out primaryId, out secondaryId);
            // The flag returned here reports whether a new episode was created; it is later passed
            // to the PCEHR check.
            episodeCreated = ProcessNormalPDIMessage(documentTypeCode, message, transaction, primaryId, out hospital, out var hospitalPatientMaster, out patientMaster, out oldPatientMaster, out isExistingPatientMaster, out isExistingHospitalPatient, out episode, out patientMrn);
        }

        /// <summary>
        /// Builds demographics and a validated IHI from the PID, forms the MRN from the chosen
        /// primary identifier and finds or creates the patient, hospital link and episode, all on
        /// the caller's transaction.
        /// </summary>
        private bool ProcessNormalPDIMessage(string documentTypeCode,
                                             HL7GenericPathMessage message, SqlTransaction transaction, 
                                             CX mrn, out Hospital hospital,
                                             out HospitalPatient hospitalPatient,
                                             out PatientMaster patientMaster, out PatientMaster oldPatientMaster,
                                             out bool isExistingPatientMaster, out bool isExistingHospitalPatient,
                                             out Episode episode, out Mrn patientMrn)
        {
            // Sharing the transaction means the patient rows roll back with the rest of the
            // message if a later step fails.
            PatientLoader loader = new PatientLoader(user, transaction);
            string sendingFacility = message.MessageHeader.SendingFacility.universalID;
            string patientAdminSytemHospitalCodeSystem = ConstantsResource.PatientAdministrationSystemHospitalCodeSystem;
            Demographic demographic;
            ValidatedIhi validatedIhi;          
            // The sending facility's universal ID is passed so demographics and IHI are read in
            // that facility's context.
            loader.CreatePatientDemographicValidatedIHI(message.PatientIdentification, sendingFacility, out demographic,
                                                        out validatedIhi);
            string primaryIdNamespaceId = mrn.assigningauthority.namespaceID;
            string primaryIdCodeSystem = ConstantsResource.PrimaryPatientIdentifierCodeSystem;
            // The MRN takes its namespace from the identifier's assigning authority and its code
            // system from the configured primary identifier code system.
            patientMrn = new Mrn(mrn.ID, primaryIdNamespaceId, primaryIdCodeSystem);

            // Besides the current patient master this returns the previous one and two flags
            // saying whether the master and the hospital link already existed; ProcessIHIDetails
            // branches on them.
            loader.FindOrCreatePatient(message.PatientIdentification, patientMrn,
                                       demographic, validatedIhi, out patientMaster, out hospital, out hospitalPatient, out oldPatientMaster,
                                       out isExistingPatientMaster, out isExistingHospitalPatient);

            // Handle the episode
            bool episodeCreated = false;
            // Single throws if the document type code matches no configured type or more than one.
            DocumentType documentType = ListSingleton.Instance.AllDocumentTypes.Single(a => a.Code == documentTypeCode);
            EpisodeLoader episodeLoader = new EpisodeLoader(user, transaction);

            // Passes every order group so the episode loader can match or create the episode from
            // the orders' data.
            episode = episodeLoader.LoadOrCreateEpisode(hospitalPatient,
                                                        message.Order.ToList(), documentType, out episodeCreated);

            return episodeCreated;
        }

        /// <summary>
        /// Brings the patient's IHI up to date through the HI service when it is not bypassed,
        /// enforces that a usable IHI exists, then confirms the patient has a PCEHR.
        /// </summary>
        private void ProcessIHIDetails(HL7GenericPathMessage message, bool isExistingPatientMaster, bool isExistingHospitalPatient,
                                       bool episodeCreated, Hospital hospital, PatientMaster oldPatientMaster,
                                       PatientMaster patientMaster)
        {
            try
            {
                int ihiValidationPeriodDays;
                // A missing or non-numeric setting parses to 0 days, which makes any existing
                // patient's IHI count as due for revalidation.
                int.TryParse(ConfigurationManager.AppSettings["IhiValidationPeriodDays"], out ihiValidationPeriodDays);
                // A patient never validated falls back to DateTime.MinValue, so the span is huge
                // and revalidation or the bypass expiry check always triggers; e.g. validated 40
                // days ago with a 30-day setting gives 40 >= 30.
                TimeSpan ihiValidityPeriod = DateTime.Now.Subtract(patientMaster.IhiLastValidated ?? DateTime.MinValue);

                // With the HI service available, one of three paths runs depending on whether the
                // patient and its hospital link already existed.
                if (!Configuration.Settings.Instance.BypassHIService)
                {
                    if (!isExistingPatientMaster) //Patient doesn't exist, so it's a new patient
                    {
                        CommonBusinessLogic.Ihi.PatientRegistration registrar = new CommonBusinessLogic.Ihi.PatientRegistration();
                        // The last argument is true when no observation carries the AUSEHR filler
                        // flag.
                        registrar.RegisterPatient(patientMaster, hospital, user, CheckForAusehrFlag(message.Order) != true);
                    }
                    else if (isExistingPatientMaster && !isExistingHospitalPatient) //To add a link to a new hospital only
                    {
                        // Existing patient at a new hospital: the IHI is revalidated so the new
                        // hospital link gets a checked IHI.
                        CommonBusinessLogic.Ihi.PatientIhiValidation validator = new CommonBusinessLogic.Ihi.PatientIhiValidation();
                        validator.RevalidateIhi(patientMaster, hospital, user);
                    }
                    else
                    {
                        // Existing patient and hospital link: demographic changes are compared
                        // between the old and new master before any revalidation.
                        CommonBusinessLogic.Ihi.PatientDemographicUpdate patientUpdater = new CommonBusinessLogic.Ihi.PatientDemographicUpdate();
                        patientUpdater.UpdatePatient(oldPatientMaster, patientMaster, hospital, user);

                        // Revalidation only happens once the configured number of days has passed
                        // since the last validation.
                        if (ihiValidityPeriod.TotalDays >= ihiValidationPeriodDays)
                        {
                            CommonBusinessLogic.Ihi.PatientIhiValidation validator = new CommonBusinessLogic.Ihi.PatientIhiValidation();
                            validator.RevalidateIhi(patientMaster, hospital, user);
                        }
                    }
                }

                // Applies in both modes: after the steps above the patient must hold an IHI with a
                // validation date.
                if (string.IsNullOrEmpty(patientMaster.Ihi) || !patientMaster.IhiLastValidated.HasValue)
                {
                    throw new IhiErrorException(ConstantsResource.NoIhiForPatient);
                }
                // With the HI service bypassed nothing can refresh the IHI, so a stale or
                // non-active stored IHI is rejected instead.
                if (Configuration.Settings.Instance.BypassHIService)
                {
                    // The span was computed before any revalidation, which in bypass mode never
                    // happens, so it reflects the stored date.
                    if (ihiValidityPeriod.TotalDays >= ihiValidationPeriodDays)
                    {
                        throw new IhiErrorException(ConstantsResource.IhiValidationPeriodExpired);
                    }
                    if (patientMaster.IhiStatusId != (int)HIPS.PcehrDataStore.Schemas.Enumerators.IhiStatus.Active)
                    {
                        throw new IhiErrorException(ConstantsResource.IhiNotInActiveStatus);
                    }
                }

                // Check PCEHR
                PatientAccess access = new PatientAccess(user);
                // A non-success status here becomes an HL7 message error carrying the HIPS error
                // text.
                CheckPcehrExistsResponse pcehrResponse = access.CheckPcehrExists(message.Order.ToList(), patientMaster, hospital, episodeCreated);
                if (pcehrResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(pcehrResponse.HipsResponse.HipsErrorMessage);
                }
            }
            catch (HL7MessageErrorException ex)
            {
                // HL7 message errors pass through with their message, skipping the IHI mapping
                // below.
                throw new HL7MessageErrorException(ex.Message);
            }
            catch (Exception ex)
            {
                // These five validation messages are treated as informational; every other
                // failure, including the IhiErrorExceptions thrown above, becomes an
                // IhiErrorException with the same text.
                if (ex.Message == ValidIhiErrorsResource.InvalidCharactersInGivenName
                    || ex.Message == ValidIhiErrorsResource.InvalidCharactersInFamilyName
                    || ex.Message == ValidIhiErrorsResource.InvalidDvaFileNumber
                    || ex.Message == ValidIhiErrorsResource.InvalidMedicareCardNumber
                    || ex.Message == ValidIhiErrorsResource.RetiredIhiStatus)
                {
                    throw new IhiInfoException(ex.Message);
                }
                throw new IhiErrorException(ex.Message);
            }
        }

        /// <summary>
        /// Walks every order group and observation to build test or exam results, the requesting
        /// and reporting providers and the CDA metadata, then saves a CDA set number and links each
        /// filler order number to it on the caller's transaction.
        /// </summary>
        private void ProcessOrderGroupDetails(string documentTypeCode, 
                                              HL7GenericPathMessage message, SqlTransaction transaction, Hospital hospital,
                                              Episode episode, PatientMaster patientMaster,
                                              out List<PathologyTestResult> pathologyTestResults,
                                              out List<ImagingExamResult> imagingExamResults, out OrderDetails orderDetails,
                                              out CdaHeaderMetadata metadata, out string relatedDocumentStatus)
        {
            // Accumulates every test name followed by a comma; the trailing comma is trimmed when
            // order details are filled in.
            String pathologyRequestedTestName = string.Empty;
            ParticipatingProvider requestingProvider = new ParticipatingProvider();
            var pathReportParticipants = new List<ParticipatingProvider>();
            var fillerOrderNumbers = new List<string>();
            SourceDocumentStatus sourceDocumentStatus = default(SourceDocumentStatus);
            metadata = new CdaHeaderMetadata();
            orderDetails = new OrderDetails();
            relatedDocumentStatus = "";
            // Only the list for the matching report type is created; the other stays null, and the
            // per-observation branch below chooses which one is filled.
            pathologyTestResults = documentTypeCode == DocumentTypeCodes.PathologyReport
                                       ? new List<PathologyTestResult>()
                                       : null;
            imagingExamResults = documentTypeCode == DocumentTypeCodes.DiagnosticImagingReport
                                     ? new List<ImagingExamResult>()
                                     : null;
            var srcPlacerOrderNumbers = new List<string>();
            var dateOfResults = new List<DateTime>();

            foreach (OrderGroup o in message.Order)
            {

                // Reassigned for each order group, so the status of the last group is the one that
                // reaches the metadata.
                sourceDocumentStatus = o.Observation.Any(i => i.ObservationsReportID.ResultStatus == "P")
                         ? SourceDocumentStatus.Preliminary : SourceDocumentStatus.Final;

                // Any P in the group gives "P", otherwise any C gives "C", otherwise "F"; e.g.
                // statuses F and C give "C", while F, C and P give "P".
                relatedDocumentStatus = o.Observation.Any(i => i.ObservationsReportID.ResultStatus == "P" || i.ObservationsReportID.ResultStatus == "C")
                         ? o.Observation.Any(i => i.ObservationsReportID.ResultStatus == 'P'.ToString()) ? "P" : "C" : "F";
                // Groups observations by "family given prefix" of the ordering provider; more than
                // one distinct key in a group means conflicting ordering providers and the message
                // is rejected.
                if (o.Observation.GroupBy(i => String.Format("{0} {1} {2}",
                                                      i.ObservationsReportID.OrderingProvider.familylastname.familyname,
                                                      i.ObservationsReportID.OrderingProvider.givenname,
                                                      i.ObservationsReportID.OrderingProvider.prefix),
                                   (key, group) => group.First()).ToArray().Count() > 1)
                {
                    throw new HL7MessageInfoException(ResponseStrings.MultipleOrderingProvidersExist);
                }

                // Each observation contributes one result, one filler order number, one placer
                // order number, one results date and one report participant.
                foreach (ObservationGroup observation in o.Observation)
                {
                    OBR obr = observation.ObservationsReportID;
                    // Collected before validation; they are saved only after the loop, once every
                    // observation has passed.
                    fillerOrderNumbers.Add(obr.FillerOrderNumber.entityidentifier);

                    // Guards the ordering provider before its fields are copied into the
                    // requester.
                    if (obr.OrderingProvider == null || obr.OrderingProvider.familylastname == null || string.IsNullOrEmpty(obr.OrderingProvider.familylastname.familyname))
                    {
                        throw new HL7MessageInfoException(ConstantsResource.NoOrderingProviderDetails);
                    }

                    // The requester is overwritten for each observation, so the last observation's
                    // ordering provider is the one returned.
                    requestingProvider.FamilyName = obr.OrderingProvider.familylastname.familyname;
                    requestingProvider.GivenNames = obr.OrderingProvider.givenname;
                    requestingProvider.Title = string.IsNullOrEmpty(obr.OrderingProvider.prefix) ? null : obr.OrderingProvider.prefix;
                    requestingProvider.EmployerName = obr.OrderingProvider.assigningfacility != null && !string.IsNullOrEmpty(obr.OrderingProvider.assigningfacility.universalID) ? obr.OrderingProvider.assigningfacility.universalID : string.Empty;
                    // The alternate text is preferred; only a null alternate falls back to the
                    // primary text.
                    pathologyRequestedTestName += String.Format("{0},", obr.UniversalServiceID.alternatetext ?? obr.UniversalServiceID.text);

                    // At least one status-change entry must carry a timestamp.
                    if (obr.ResultsRptStatusChngDateTime == null || !obr.ResultsRptStatusChngDateTime.Any(r => r.TimestampValue != null))
                    {
                        throw new HL7MessageInfoException(ConstantsResource.InvalidResultsDateTime);
                    }
                    // Single means exactly one entry may carry a timestamp; a second timestamped
                    // entry raises InvalidOperationException. These dates later give the document
                    // creation time.
                    dateOfResults.Add(obr.ResultsRptStatusChngDateTime.Where(r => r.TimestampValue != null).OrderBy(r => r.TimestampValue).Single().TimestampValue.Value);

                    srcPlacerOrderNumbers.Add(obr.PlacerOrderNumber.entityidentifier);
                    if (obr.UniversalServiceID == null || string.IsNullOrEmpty(obr.UniversalServiceID.alternatetext ?? obr.UniversalServiceID.text))
                    {
                        throw new HL7MessageInfoException(ConstantsResource.NoTestResultNameSupplied);
                    }

                    // Starts with the primary coded element as the only alternate name and the
                    // alternate coded element as the primary name.
                    TestResultName[] arraytestResultsName = new[]
                        {
                            new TestResultName
                            {
                                Name = obr.UniversalServiceID.text,
                                Code = obr.UniversalServiceID.identifier,
                                CodeSystem = obr.UniversalServiceID.nameofcodingsystem,
                                HL7Field = UNIVERSAL_SERVICE_ID_OBR_FIELD
                            }
                        };
                    TestResultName tmpPrimaryTestResultName = new TestResultName
                        {
                            Name = obr.UniversalServiceID.alternatetext,
                            Code = obr.UniversalServiceID.alternateidentifier,
                            CodeSystem = obr.UniversalServiceID.nameofalternatecodingsystem,
                            HL7Field = UNIVERSAL_SERVICE_ALTERNATE_ID_OBR_FIELD
                        };
                    // When the alternate element has no name, code or code system, the primary
                    // element becomes the primary name and no alternates remain; e.g. only OBR-4.3
                    // filled gives that as primary and an empty alternate list.
                    if (string.IsNullOrEmpty(tmpPrimaryTestResultName.Name)
                        && string.IsNullOrEmpty(tmpPrimaryTestResultName.Code)
                        && string.IsNullOrEmpty(tmpPrimaryTestResultName.CodeSystem))
                    {
                        tmpPrimaryTestResultName = arraytestResultsName.SingleOrDefault();
                        arraytestResultsName = new TestResultName[] { };
                    }

                    if (obr.ObservationDateTime == null || !obr.ObservationDateTime.TimestampValue.HasValue)
                    {
                        throw new HL7MessageInfoException(ConstantsResource.InvalidObservationDateTime);
                    }
                    // The observation time is reused as the result time, the pathology collection
                    // time and the imaging image time.
                    DateTime tmpDateTime = obr.ObservationDateTime.TimestampValue.Value;

                    // If we don't specify a OBR result status field or the status field is incorrect, throw an exception
                    if (string.IsNullOrEmpty(obr.ResultStatus))
                    {
                        // A missing status is rejected before the enum lookup below.
                        throw new HL7MessageInfoException(ConstantsResource.NoTestResultStatusSupplied);
                    }
                    else
                    {
                        // Counts Hl7V3ResultStatus members whose Name attribute code equals the
                        // OBR status; zero matches means the status code is not recognised.
                        var tmpResultStatus =
                            Enum.GetValues(typeof(Hl7V3ResultStatus)).Cast<Hl7V3ResultStatus>().Where(
                                v => v.GetAttributeValue<NameAttribute, string>(a => a.Code) == obr.ResultStatus).Count();
                        if (tmpResultStatus < 1)
                        {
                            throw new HL7MessageInfoException(ConstantsResource.IncorrectTestResultStatusSupplied);
                        }
                    }

                    // Status keeps the raw OBR code, which the check above has already matched to
                    // a known result status.
                    TestResult tmpTestResult = new TestResult
                        {
                            PrimaryName = tmpPrimaryTestResultName,
                            AlternateNames = arraytestResultsName,
                            Status = obr.ResultStatus,
                            ObservationDateTime = tmpDateTime
                        };

                    // Can throw for provider problems; an HPI-I warning is logged inside and the
                    // call still returns a provider.
                    ParticipatingProvider participantReportAuthor = GetParticipatingProvider(obr, hospital, message.MessageHeader.MessageControlID, patientMaster.PatientMasterId.Value);

                    // Display name is "Title Given Family Suffix", with title and suffix omitted
                    // when empty.
                    tmpTestResult.ReportingAuthorForTestResult =
                        (string.IsNullOrEmpty(participantReportAuthor.Title) ? string.Empty : participantReportAuthor.Title + " ") +
                        participantReportAuthor.GivenNames + " " +
                        participantReportAuthor.FamilyName +
                        (string.IsNullOrEmpty(participantReportAuthor.Suffix) ? string.Empty : " " + participantReportAuthor.Suffix);

                    // Collected so the single report author can be chosen after the loop.
                    pathReportParticipants.Add(participantReportAuthor);

                    // Any document type other than pathology takes the imaging branch.
                    if (documentTypeCode == DocumentTypeCodes.PathologyReport)
                    {
                        // The diagnostic service section is parsed case-insensitively into
                        // PathologyDiscipline; a value with no matching member makes Enum.Parse
                        // throw.
                        PathologyTestResult pathologyTestResult = new PathologyTestResult
                            {
                                TestResult = tmpTestResult,
                                PathologyDiscipline = (PathologyDiscipline)Enum.Parse(typeof(PathologyDiscipline), obr.DiagnosticServSectID, true),
                                CollectionDateTime = tmpDateTime
                            };
                        pathologyTestResults.Add(pathologyTestResult);
                    }
                    else
                    {
                        // Imaging needs the primary text as the procedure name, a stricter rule
                        // than the test-name check above, which accepts the alternate text.
                        if (obr.UniversalServiceID == null || string.IsNullOrEmpty(obr.UniversalServiceID.text))
                        {
                            throw new HL7MessageInfoException(ConstantsResource.NoExaminationProcedureDetails);
                        }

                        // The diagnostic service section is kept as the modality text for imaging.
                        ImagingExamResult imagingExamResult = new ImagingExamResult
                            {
                                TestResult = tmpTestResult
                                    ,
                                ImageDateTime = tmpDateTime
                                    ,
                                Procedure = obr.UniversalServiceID.text
                                    ,
                                Modality = obr.DiagnosticServSectID
                            };

                        imagingExamResults.Add(imagingExamResult);
                    }
                }
            }

            // Collapses participants by HPI-I, keeping the first per value; participants with no
            // HPI-I share a single null key.
            var tmpReportParticipants = pathReportParticipants.GroupBy(i => i.Hpii, (key, group) => group.First()).ToArray();
            ParticipatingProvider provider;
            if (tmpReportParticipants.Count() > 1)
            {
                // Several distinct authors cannot be named in one header, so a blank placeholder
                // with a null-flavour local identifier stands in for all three provider roles.
                provider = new ParticipatingProvider { FamilyName = string.Empty, LocalIdentifier = ((Torvirix.HL7.CDA.NullFlavor)7).ToString() };
            }
            else
            {
                provider = tmpReportParticipants.SingleOrDefault();
            }

            // Cda Metadata
            metadata.AdmissionDateTime = episode.AdmissionDate;
            // An open episode uses the current time as its discharge time.
            metadata.DischargeDateTime = !episode.DischargeDate.HasValue ? DateTime.Now : episode.DischargeDate.Value;
            metadata.DocumentAuthor = provider;
            // Max throws on an empty list, so the message needs at least one observation; the
            // latest results date becomes the creation time.
            metadata.DocumentCreationDateTime = dateOfResults.Max();
            metadata.LegalAuthenticator = provider;
            metadata.ModeOfSeparation = default(ModeOfSeparation);
            // Maps the patient's first address, or null when the patient has none.
            metadata.PatientAddress = ObjectMapper.Map<HIPS.CommonSchemas.Cda.Address>(patientMaster.Addresses.FirstOrDefault());
            metadata.ResponsibleHealthProfessional = provider;
            metadata.SourceDocumentStatus = sourceDocumentStatus;

            // Order Details
            string srcPlacerOrderNumber = srcPlacerOrderNumbers.FirstOrDefault();
            // A single shared placer order number is kept; a missing first value or two distinct
            // values are replaced by a new GUID. E.g. A1, A1 keeps A1; A1, B2 yields a GUID.
            if (string.IsNullOrEmpty(srcPlacerOrderNumber) || srcPlacerOrderNumbers.ToArray().GroupBy(i => i.ToString(), (key, group) => group.First()).ToArray().Count() > 1)
            {
                srcPlacerOrderNumber = Guid.NewGuid().ToString();
            }

            DocumentType documentType = ListSingleton.Instance.AllDocumentTypes.Single(a => a.Code == documentTypeCode);
            // Every non-imaging type, including pathology, uses the pathology format code.
            string documentFormatCode = documentTypeCode == DocumentTypeCodes.DiagnosticImagingReport
                                            ? Configuration.Settings.Instance.DiagnosticImagingReportDocumentFormatCode
                                            : Configuration.Settings.Instance.PathologyReportDocumentFormatCode;

            PatientAccess patientAccess = new PatientAccess(user);
            CdaSetNumber cdaSetNumber;
            // Must run before the loop below, which needs the saved set number's id.
            patientAccess.SaveCdaSetNumber(transaction, metadata, episode, documentType, documentFormatCode, out cdaSetNumber);

            // Each filler order number is linked to the chosen placer order number and the CDA
            // set, inside the same transaction.
            foreach (string fillerOrderNumber in fillerOrderNumbers)
            {
                patientAccess.SaveFillerOrderNumber(transaction, srcPlacerOrderNumber, fillerOrderNumber, (int)cdaSetNumber.CdaSetNumberId);
            }

            orderDetails.Requester = requestingProvider;
            orderDetails.OrderIdentifier = srcPlacerOrderNumber;
            // Drops the trailing comma; e.g. "FBC,UEC," becomes "FBC,UEC" and an empty string
            // stays empty.
            orderDetails.PathologyRequestedTestName = pathologyRequestedTestName.Length > 1 ? pathologyRequestedTestName.Substring(0, pathologyRequestedTestName.Length - 1) : pathologyRequestedTestName;
            // For imaging, the first filler order number serves as the accession number.
            orderDetails.DiagnosticImagingAccessionNumber = (documentTypeCode == DocumentTypeCodes.DiagnosticImagingReport) ? fillerOrderNumbers.FirstOrDefault() : string.Empty;
        }

        /// <summary>
        /// Builds the principal result interpreter as a participating provider and resolves its
        /// HPI-I, either from a national number (AUSHIC authority) or from a local provider
        /// identifier.
        /// </summary>
        private ParticipatingProvider GetParticipatingProvider(OBR obr, Hospital hospital, string messageControlID, int patientMasterId)
        {
            HealthProviderIndividualDl healthProviderIndividualDl = new HealthProviderIndividualDl(user);
            HealthProviderIndividual healthProviderIndividual = null;
            ParticipatingProvider participatingProvider = new ParticipatingProvider();
            try
            {
                // Holds either a national HPI-I or a local provider code, depending on the
                // assigning authority read below.
                string hpii = obr.PrincipalResultInterpreter.name.IDnumberST;
                string authority = obr.PrincipalResultInterpreter.name.assigningauthority != null ? obr.PrincipalResultInterpreter.name.assigningauthority.universalID : string.Empty;

                // With the HI service bypassed a local identifier cannot be checked, so only
                // AUSHIC-assigned numbers are accepted.
                if (Configuration.Settings.Instance.BypassHIService && authority != "AUSHIC")
                {
                    throw new HL7MessageInfoException(ResponseStrings.HpiiNotSupplied);
                }
                else
                {
                    // Family name is required before any lookup.
                    if (obr.PrincipalResultInterpreter.name == null || string.IsNullOrEmpty(obr.PrincipalResultInterpreter.name.familyname))
                    {
                        throw new HL7MessageInfoException(ResponseStrings.HealthProviderNameNotSupplied);
                    }

                    participatingProvider.FamilyName = obr.PrincipalResultInterpreter.name.familyname;
                    // Given and middle names are trimmed and joined with a space, so an empty
                    // middle name leaves a trailing space.
                    participatingProvider.GivenNames = string.Format("{0} {1}", string.IsNullOrEmpty(obr.PrincipalResultInterpreter.name.givenname) ? string.Empty : obr.PrincipalResultInterpreter.name.givenname.Trim(),
                        string.IsNullOrEmpty(obr.PrincipalResultInterpreter.name.middleinitialorname) ? string.Empty : obr.PrincipalResultInterpreter.name.middleinitialorname.Trim());
                    // Empty strings rather than nulls let the title and suffix lookups below call
                    // ToUpper without null checks.
                    participatingProvider.Title = string.IsNullOrEmpty(obr.PrincipalResultInterpreter.name.prefix) ? string.Empty : obr.PrincipalResultInterpreter.name.prefix;
                    participatingProvider.Suffix = string.IsNullOrEmpty(obr.PrincipalResultInterpreter.name.suffix) ? string.Empty : obr.PrincipalResultInterpreter.name.suffix;

                    // AUSHIC means the identifier is a national HPI-I, checked for format and
                    // check digit here before any lookup.
                    if (authority == "AUSHIC")
                    {
                        // Requires 16 digits beginning with the fixed six-digit prefix in the
                        // pattern.
                        if (!Regex.IsMatch(hpii, "^800361[0-9]{10}$")) { throw new HL7MessageInfoException(ResponseStrings.HpiiLengthNot16); }
                        int suppliedCheckDigit;
                        // Regex already guarantees a digit, so the parse yields the last digit of
                        // the number.
                        int.TryParse(hpii.Substring(hpii.Length - 1, 1), out suppliedCheckDigit);
                        // The recalculated Luhn digit over the first 15 digits must equal the
                        // supplied last digit.
                        if (suppliedCheckDigit != CalculateLuhnCheckDigit(hpii)) { throw new HL7MessageInfoException(ResponseStrings.HpiiNotValid); }
                        participatingProvider.Hpii = hpii;

                        HIPS.PcehrDataStore.DataAccess.HospitalDl hospitalDl = new HIPS.PcehrDataStore.DataAccess.HospitalDl();
                        Hospital tmpHospital = hospitalDl.Get(hospital.HospitalId.GetValueOrDefault());
                        if (tmpHospital == null || !tmpHospital.HospitalId.HasValue) { throw new HL7MessageInfoException(ResponseStrings.HospitalNotFound); }
                        // Looks up a stored record for this HPI-I within the hospital's health
                        // provider organisation network.
                        HealthProviderIndividualHpii healthProviderIndividualHpii = new HIPS.PcehrDataStore.DataAccess.HealthProviderIndividualHpiiDl(user).Get(hpii, tmpHospital.HealthProviderOrganisationNetworkId);
                        if (healthProviderIndividualHpii == null || !healthProviderIndividualHpii.HealthProviderIndividualId.HasValue)
                        {
                            if (!Configuration.Settings.Instance.BypassHIService)
                            {
                                // Title and suffix codes are matched case-insensitively; no match
                                // yields an id of -1 below.
                                Title title = ListSingleton.Instance.AllTitles.FirstOrDefault(a => a.Code.ToUpper() == participatingProvider.Title.ToUpper());
                                Suffix suffix = ListSingleton.Instance.AllSuffixes.FirstOrDefault(a => a.Code.ToUpper() == participatingProvider.Suffix.ToUpper());

                                // A new record gets a GUID local provider code; it is passed to
                                // the HI service validation below.
                                healthProviderIndividual = new HealthProviderIndividual() { FamilyName = participatingProvider.FamilyName, GivenNames = participatingProvider.GivenNames, HealthProviderOrganisationNetworkId = tmpHospital.HealthProviderOrganisationNetworkId, TitleId = (title != null ? title.Id.Value : -1), SuffixId = (suffix != null ? suffix.Id.Value : -1), HpiI = hpii, LocalProviderCode = Guid.NewGuid().ToString() };
                                // Unknown numbers go to the HI service; a severe warning still
                                // sets the returned HPI-I before throwing, and the info catch
                                // below keeps it.
                                HpiiQueryResponse response = ValidateProviderHpii(hospital, healthProviderIndividual, hpii, obr.PrincipalResultInterpreter.name.familyname);
                                switch (response.HipsResponse.Status)
                                {
                                    case HipsResponseIndicator.Success:
                                        {
                                            participatingProvider.Hpii = response.HpiiNumber;
                                            break;
                                        }
                                    // Throwing the info exception routes to the logging catch, so
                                    // this status does not stop the message.
                                    case HipsResponseIndicator.HiWarningSevereError:
                                        {
                                            participatingProvider.Hpii = response.HpiiNumber;
                                            throw new HpiiInfoException(response.HipsResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.HiFatalError:
                                        {
                                            throw new HpiiErrorException(response.HipsResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.HiExternalServiceBusinessError:
                                        {
                                            throw new HiServiceException(response.HipsResponse);
                                        }
                                    case HipsResponseIndicator.ApplicationApplicationError:
                                        {
                                            throw new Exception(response.HipsResponse.HipsErrorMessage);
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                        else
                        {
                            // Fills the provider record through the ref argument.
                            healthProviderIndividualDl.Get(healthProviderIndividualHpii.HealthProviderIndividualId.Value, hospital.HospitalId.Value, ref healthProviderIndividual);

                            // Name mismatch or an expired validation forces a fresh HI service
                            // check; otherwise the stored record is validated locally.
                            bool familyNamesMisMatch = healthProviderIndividual.FamilyName != obr.PrincipalResultInterpreter.name.familyname;
                            bool hpiiExpired = true;

                            if (healthProviderIndividual.HpiiLastValidated.HasValue)
                            {
                                // Expired means strictly more days than the configured HPI-I
                                // period have passed; a record never validated counts as expired.
                                hpiiExpired = (DateTime.Now.Subtract(healthProviderIndividual.HpiiLastValidated.Value).TotalDays > Configuration.Settings.Instance.HpiiValidationPeriodDays);
                            }

                            // In bypass mode a stale or mismatched record falls through to the
                            // local validation branch.
                            if ((familyNamesMisMatch || hpiiExpired) && !Configuration.Settings.Instance.BypassHIService)
                            {
                                HpiiQueryResponse response = ValidateProviderHpii(hospital, healthProviderIndividual, hpii, obr.PrincipalResultInterpreter.name.familyname);
                                switch (response.HipsResponse.Status)
                                {
                                    case HipsResponseIndicator.Success:
                                        {
                                            participatingProvider.Hpii = response.HpiiNumber;
                                            break;
                                        }
                                    case HipsResponseIndicator.HiWarningSevereError:
                                        {
                                            participatingProvider.Hpii = response.HpiiNumber;
                                            throw new HpiiInfoException(response.HipsResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.HiFatalError:
                                        {
                                            throw new HpiiErrorException(response.HipsResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.HiExternalServiceBusinessError:
                                        {
                                            throw new HiServiceException(response.HipsResponse);
                                        }
                                    case HipsResponseIndicator.ApplicationApplicationError:
                                        {
                                            throw new Exception(response.HipsResponse.HipsErrorMessage);
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Local validation checks the stored record without the HI
                                // service; a severe warning is logged through the info catch like
                                // the other paths.
                                HpiiLocalManagement hpiiLocalManagement = new HpiiLocalManagement();
                                HipsResponse validationResponse = hpiiLocalManagement.ValidateLocalHpii(user, healthProviderIndividual);
                                switch (validationResponse.Status)
                                {
                                    case HipsResponseIndicator.Success: break;
                                    case HipsResponseIndicator.HiFatalError:
                                        {
                                            throw new HpiiErrorException(validationResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.HiExternalServiceBusinessError:
                                        {
                                            throw new HiServiceException(validationResponse);
                                        }
                                    case HipsResponseIndicator.HiWarningSevereError:
                                        {
                                            throw new HpiiInfoException(validationResponse.HipsErrorMessage);
                                        }
                                    case HipsResponseIndicator.ApplicationApplicationError:
                                        {
                                            throw new Exception(validationResponse.HipsErrorMessage);
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other authority treats the identifier as a local provider code; the
                        // hospital existence check is skipped for AUSHICPR only.
                        if (authority != "AUSHICPR")
                        {
                            HIPS.PcehrDataStore.DataAccess.HospitalDl hospitalDl = new HIPS.PcehrDataStore.DataAccess.HospitalDl();
                            Hospital tmpHospital = hospitalDl.Get(hospital.HospitalId.GetValueOrDefault());
                            if (tmpHospital == null || !tmpHospital.HospitalId.HasValue) { throw new HL7MessageInfoException(ResponseStrings.HospitalNotFound); }
                        }

                        // Check that the health provider is active
                        HospitalHealthProviderIndividual hp = new HIPS.PcehrDataStore.DataAccess.HospitalHealthProviderIndividualDl(user).Get(hospital.HospitalId.Value, hpii);
                        // Local code must map to a provider at this hospital.
                        if (hp == null || !hp.HealthProviderIndividualId.HasValue) { throw new HL7MessageInfoException(ResponseStrings.HealthProviderNotFound); }

                        healthProviderIndividualDl.Get(hp.HealthProviderIndividualId.Value, hospital.HospitalId.Value, ref healthProviderIndividual);

                        if (healthProviderIndividual == null || string.IsNullOrEmpty(healthProviderIndividual.HpiI))
                        {
                            throw new HL7MessageInfoException(ResponseStrings.HealthProviderNotFound);
                        }

                        // An observation taken after the provider's deactivation date is rejected.
                        if (obr.ObservationDateTime.TimestampValue > healthProviderIndividual.DeactivatedDate)
                        { throw new HL7MessageInfoException(ResponseStrings.HpiiNotValid); }
                        participatingProvider.Hpii = healthProviderIndividual.HpiI;

                        // Check the valid Hpii
                        bool hpiiExpired = true;
                        if (healthProviderIndividual.HpiiLastValidated.HasValue)
                        {
                            hpiiExpired = (DateTime.Now.Subtract(healthProviderIndividual.HpiiLastValidated.Value).TotalDays > Configuration.Settings.Instance.HpiiValidationPeriodDays);
                        }

                        // Unlike the AUSHIC path, this revalidation is not skipped when the HI
                        // service is bypassed.
                        if (hpiiExpired)
                        {
                            //Validate if hpii has revoked
                            HpiiQueryResponse response = ValidateProviderHpii(hospital, healthProviderIndividual, healthProviderIndividual.HpiI, obr.PrincipalResultInterpreter.name.familyname);

                            switch (response.HipsResponse.Status)
                            {
                                case HipsResponseIndicator.Success:
                                    {
                                        participatingProvider.Hpii = response.HpiiNumber;
                                        break;
                                    }
                                case HipsResponseIndicator.HiWarningSevereError:
                                    {
                                        participatingProvider.Hpii = response.HpiiNumber;
                                        throw new HpiiInfoException(response.HipsResponse.HipsErrorMessage);
                                    }
                                case HipsResponseIndicator.HiFatalError:
                                    {
                                        throw new HpiiErrorException(response.HipsResponse.HipsErrorMessage);
                                    }
                                case HipsResponseIndicator.HiExternalServiceBusinessError:
                                    {
                                        throw new HiServiceException(response.HipsResponse);
                                    }
                                case HipsResponseIndicator.ApplicationApplicationError:
                                    {
                                        throw new Exception(response.HipsResponse.HipsErrorMessage);
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (HiServiceException ex)
            {
                // HI service business errors reach the caller as InvalidOperationException with
                // the same message.
                throw new InvalidOperationException(ex.Message);
            }
            catch (HpiiInfoException ex)
            {
                // Adds the message control ID and patient master ID to the warning so the log
                // entry can be traced to its message.
                string tmpErrMessage = ex.Message;
                tmpErrMessage += string.Format(" From Message Control ID {0} for PatientMasterID {1}", messageControlID, patientMasterId);

                // After logging, execution falls through and returns the provider as built so far,
                // including any HPI-I set before the warning.
                UpdateEventLog(tmpErrMessage, new HpiiInfoException(tmpErrMessage), user, HIPS.PcehrDataStore.Schemas.Enumerators.LogMessage.WarningHpiValidationFailed);
            }
            catch (HpiiErrorException ex)
            {
                throw ex;
            }
            catch (HL7MessageInfoException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reached normally or after a logged HPI-I warning.
            return participatingProvider;
        }

        /// <summary>
        /// True when any observation in any order group has "AUSEHR" in its first filler field; the
        /// match is a case-sensitive substring test.
        /// </summary>
        private bool CheckForAusehrFlag(OrderGroup[] orderGroup)
        {
            foreach (OrderGroup o in orderGroup)
            {
                if (o.Observation.Any(i => i.ObservationsReportID.FillerField1.Contains("AUSEHR")))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes with the ambient transaction suppressed, so the log entry is not enlisted in any
        /// surrounding transaction scope.
        /// </summary>
        private void UpdateEventLog(string responseString, Exception ex, UserDetails user, HIPS.PcehrDataStore.Schemas.Enumerators.LogMessage logMessage)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                EventLogger.WriteLog(responseString, ex, user, logMessage);
            }
        }
        /// <summary>
        /// Sends the HPI-I and family name to HpiiLocalManagement together with the provider record
        /// and hospital, returning its response for the caller's status switch.
        /// </summary>
        private HpiiQueryResponse ValidateProviderHpii(Hospital hospital, HealthProviderIndividual healthProviderIndividual, string hpii, string providerFamilyname)
        {
            HpiiLocalManagement hpiiManagement = new HpiiLocalManagement();
            HpiiIdentifierQuery request = new HpiiIdentifierQuery
            {
                HpiiNumber = hpii,
                FamilyName = providerFamilyname
            };

            return hpiiManagement.ValidateHpii(request, user, healthProviderIndividual, hospital);
        }

        /// <summary>
        /// Picks the primary identifier used as MRN and an optional secondary one from the PID
        /// identifier list.
        /// </summary>
        private void ExtractPatientIdentifiers(HL7GenericPasMessage message, out CX primaryId, out CX secondaryId)
        {
            // Counts identifiers by type code: minimum-dataset ones are primary candidates,
            // medical record numbers the others.
            int primaryIdCount = message.PatientIdentification.PatientIdentifierList.Where(
                pi => pi.identifiertypecode == PatientLoader.TypeCode(HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MinimumDataset)).Count();
            int mrnCount = message.PatientIdentification.PatientIdentifierList.Where(
                mrn => mrn.identifiertypecode == PatientLoader.TypeCode(HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MedicalRecordNumber)).Count();

            primaryId = null;
            secondaryId = null;
            // Two or more minimum-dataset identifiers are ambiguous and rejected.
            if (primaryIdCount > 1)
            {
                //Multiple Primary IDs have been found
                throw new HL7MessageInfoException(ResponseStrings.MultiplePrimaryIdentifiersFound);
            }

            // A single minimum-dataset identifier is the primary; an MRN, if present, becomes the
            // secondary.
            if (primaryIdCount == 1)
            {
                primaryId = PatientLoader.IdentifierWithType(
                    message.PatientIdentification.PatientIdentifierList,
                    HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MinimumDataset);

                if (mrnCount >= 1)
                {
                    secondaryId = PatientLoader.IdentifierWithType(
                        message.PatientIdentification.PatientIdentifierList,
                        HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MedicalRecordNumber);
                }
            }
            else if (mrnCount > 1)
            {
                // With several MRNs, each is tested against the configured hospital codes to find
                // which one this system owns.
                using (IEnumerator<CX> mrns = message.PatientIdentification.PatientIdentifierList.Where(
                    mrn => mrn.identifiertypecode == PatientLoader.TypeCode(HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MedicalRecordNumber)).GetEnumerator())
                {
                    while (mrns.MoveNext())
                    {
                        CX mrn = mrns.Current;

                        // Finds hospitals whose code, under the primary identifier code system,
                        // equals the MRN's assigning authority namespace.
                        IEnumerable<int> hospitalPrimaryIdMapping =
                            from codeSystem in ListSingleton.Instance.AllCodeSystems
                            join hospitalCodes in ListSingleton.Instance.AllHospitalCodes on
                                codeSystem.CodeSystemId equals hospitalCodes.CodeSystemId
                            where
                                codeSystem.Code == ConstantsResource.PrimaryPatientIdentifierCodeSystem
                                &&
                                hospitalCodes.Code == mrn.assigningauthority.namespaceID
                            select
                                hospitalCodes.HospitalId;

                        // Exactly one hospital makes this MRN the primary; a later match
                        // overwrites an earlier one.
                        if (hospitalPrimaryIdMapping.Count() == 1)
                        {
                            primaryId = mrn;
                        }
                        else if (hospitalPrimaryIdMapping.Count() > 1)
                        {
                            throw new HL7MessageInfoException(ResponseStrings.MultiplePrimaryIdentifiersFound);
                        }
                        else
                        {
                            // MRNs that map to no hospital become the secondary, the last such one
                            // winning.
                            secondaryId = mrn;
                        }
                    }
                }

                // Several MRNs with none mapped to a hospital leave no usable primary.
                if (primaryId == null)
                {
                    throw new HL7MessageInfoException(ConstantsResource.NoMrnForPatient);
                }
            }
            else
            {
                // Use MRN as Primary
                primaryId = PatientLoader.IdentifierWithType(
                    message.PatientIdentification.PatientIdentifierList, HIPS.HL7.Common.Enumerators.IdentifierTypeCode.MedicalRecordNumber);

                // If we still don't have a primary then just use the first CX element
                if (primaryId == null)
                {
                    // Last resort when no MRN-typed identifier exists: the first identifier in the
                    // list.
                    primaryId = message.PatientIdentification.PatientIdentifierList[0];

                    if (primaryId == null || string.IsNullOrWhiteSpace(primaryId.ID))
                    {
                        throw new HL7MessageErrorException(ConstantsResource.NoMrnForPatient);
                    }
                    // The fallback identifier is padded before use; MRN-typed identifiers are used
                    // as they are.
                    primaryId.ID = MrnPadding.Pad(primaryId.ID);
                }
            }
        }

        /// <summary>
        /// Returns the Luhn check digit for every character but the last, skipping non-digits; an
        /// empty string gives 0.
        /// </summary>
        private int? CalculateLuhnCheckDigit(string healthIdentifier)
        {
            // Digit sum after doubling each digit: 5 doubles to 10, which sums to 1.
            int[] Results = { 0, 2, 4, 6, 8, 1, 3, 5, 7, 9 };
            int i = 0, tmpInt;

            var evenInts = new List<int>();
            // Stops before the final character, which is the supplied check digit.
            for (int x = 0; x < healthIdentifier.Length - 1; x++)
            {
                if (Int32.TryParse(healthIdentifier.Substring(x, 1), out tmpInt))
                {
                    evenInts.Add(tmpInt);
                }
            }

            // Parity of the payload length decides which positions are doubled, so the doubling
            // always starts from the rightmost payload digit.
            int lengthMod = evenInts.Count % 2;
            // Sum times 9 mod 10 equals the Luhn check digit; e.g. "125" has payload 1,2, doubling
            // 2 to 4 gives 5, and 45 mod 10 is 5.
            return evenInts.Sum(d => i++ % 2 != lengthMod ? Results[d] : d) * 9 % 10;
        }
    }
}
