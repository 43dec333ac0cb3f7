/*
 * Validates and submits PCEHR registration requests for a patient, optionally assisted by a
 * representative, and lists patients without a PCEHR. RegisterPatient runs a fixed chain of
 * validators, each returning a HipsResponse, and stops at the first one that is not Success. It
 * then resolves the hospital and patient, checks or revalidates the IHI, asks whether a PCEHR
 * already exists, builds a registerPCEHR request through the CreateRequest overloads and the Set*
 * mapping helpers, and hands it to _CallRegisterPcehr. ValidateDocumentConsent may add
 * past-assimilation entries to the caller's consent list, and the later request building sends
 * those entries. InsertRegistrationAudit redacts the IVC code in the captured SOAP response before
 * writing an audit row.
 */
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Exceptions;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.RegisterPCEHR;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Handles the registration of a patient for a PCEHR
    /// </summary>
    public static partial class PcehrRegistration
    {
        /// <summary>
        /// Largest accepted consent form, compared with the length of the attachment's Contents in
        /// ValidateConsentForm; a form of exactly 200000 passes and 200001 is rejected.
        /// </summary>
        private const long PCEHR_CONSENT_FORM_SIZE_LIMIT = 200000;

        /// <summary>
        /// Permitted consent form extensions, each with its leading dot because they are compared
        /// with FileInfo.Extension, which includes the dot; matching ignores case, so ".PDF" is
        /// accepted.
        /// </summary>
        static readonly string[] PCEHR_CONSENT_FORM_EXTENSIONS = { ".gif", ".jpg", ".jpeg", ".pdf", ".png", ".tif", ".tiff", ".xml" };

        /// <summary>
        /// Call back method validates the service's server certificate. It checks for certificate property mismatches, errors in the chain, certificate revocation, sets a flag if invalid TLS 1.2 certificate.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="certificate">The X509Certificate2 certificate.</param>
        /// <param name="chain">The X509Chain.</param>
        /// <param name="sslPolicyErrors">The SslPolicyErrors.</param>
        /// <returns>True if valid.</returns>
        private static bool ValidateServiceCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Delegates the whole check to DocumentHelper, so this class applies the same
            // certificate rules as that helper, and its result is returned unchanged.
            return DocumentHelper.ValidateServiceCertificate(sender, certificate, chain, sslPolicyErrors);
        }

        /// <summary>
        /// Lists the patients who do not have PCEHR.
        /// </summary>
        /// <param name="hospitalCodeSystem">The hospitalCodeSystem.</param>
        /// <param name="hospitalCode">The hospitalCode.</param>
        /// <returns>PatientWithoutPcehrResponse</returns>
        public static PatientWithoutPcehrResponse ListPatientsWithoutPcehr(string hospitalCodeSystem, string hospitalCode)
        {
            // Every path returns this object with HipsResponse set to InvalidHospital, Success or
            // Error.
            PatientWithoutPcehrResponse response = new PatientWithoutPcehrResponse();
            // Stays null when no hospital code is supplied and is then passed to the data layer
            // unchanged.
            int? hospitalId = null;

            // Only a null hospitalCode skips the lookup; an empty string still goes through Find.
            if (hospitalCode != null)
            {
                Hospital hospital = HospitalSingleton.Value.Find(hospitalCode, hospitalCodeSystem);
                // An unknown hospital code ends the call before any database query, with
                // InvalidHospital rather than Error.
                if (hospital == null)
                {
                    response.HipsResponse = new HipsResponse(HipsResponseIndicator.InvalidHospital, ResponseStrings.HospitalNotFound);
                    return response;
                }
                hospitalId = hospital.Id;
            }

            try
            {
                // Data access failures are caught below, so the caller receives a response instead
                // of an exception.
                AssistedRegistrationDl dataStore = new AssistedRegistrationDl();
                // The resolved hospital id, not the code, is passed along with the code system.
                response.PatientWithoutPcehrList = dataStore.ListPatientsWithoutPcehr(hospitalCodeSystem, hospitalId);
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
            }
            catch (Exception ex)
            {
                // The exception details are spread over three fields: the outer message, the inner
                // exception's message when there is one, and the stack trace.
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.Error);
                response.HipsResponse.HipsErrorMessage = ex.Message;

                if (ex.InnerException != null)
                    response.HipsResponse.ResponseCodeDescription = ex.InnerException.Message;

                response.HipsResponse.ResponseCodeDetails = ex.StackTrace;
            }

            return response;
        }

        /// <summary>
        /// Register a PCEHR Patient for HIPS.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier</param>
        /// <param name="representativeDemographics">The demographics of the representative, null if not an assisted registration</param>
        /// <param name="identityType">The type of identity</param>
        /// <param name="indigenousStatus">The indigenous status of the patient</param>
        /// <param name="documentConsent">Document Consent Identifier</param>
        /// <param name="correspondenceChannel">Correspondence Channel to use for communicating with the patient</param>
        /// <param name="acceptedTermsAndConditions">If the Terms and Conditions have been accepted.</param>
        /// <param name="user">The user.</param>
        /// <param name="consentForm">The filename and contents to be recorded as the consent form provided by the user.</param>
        /// <param name="patientMasterId">The ID of the patient if it's already known.</param>
        /// <param name="dependantRegistration">Does this registration require a representative (i.e. assisted registration)</param>
        /// <param name="representativeDeclaration">If dependentRegistration == true, certifies that representative is authorised to represent for the purpose of the registration</param>
        /// <returns>The status of the registration</returns>
        public static PcehrRegistrationResponse RegisterPatient(PatientIdentifierBase patientIdentifier, Demographic representativeDemographics, EvidenceOfIdentityType
            identityType, IndigenousStatus indigenousStatus, List<RegistrationDocumentConsent> documentConsent, RegistrationCorrespondenceChannel correspondenceChannel,
            bool acceptedTermsAndConditions, UserDetails user, Attachment consentForm, int patientMasterId = 0, bool dependantRegistration = false,
            bool representativeDeclaration = false
            )
        {
            // PatientAccess is built with the calling user and handles every hospital and patient
            // lookup in this method.
            PatientAccess patientAccess = new PatientAccess(user);
            PcehrRegistrationResponse response = new PcehrRegistrationResponse();

            // The response starts as Error. Each early parameter check below changes only Status
            // and the message to Rejected, while each validator call replaces the whole
            // HipsResponse.
            response.HipsResponse = new HipsResponse(HipsResponseIndicator.Error);

            //Validate Parameters
            if (patientIdentifier == null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Rejected;
                response.HipsResponse.HipsErrorMessage = ResponseStrings.IndividualNotProvided;
                return response;
            }

            // The enum's zero value counts as not provided and is rejected here, before any
            // lookup.
            if (indigenousStatus == 0)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Rejected;
                response.HipsResponse.HipsErrorMessage = ResponseStrings.IndigenousStatusNotProvided;
                return response;
            }

            // Same rule as the indigenous status: a zero evidence-of-identity type is rejected
            // before any lookup.
            if (identityType == 0)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Rejected;
                response.HipsResponse.HipsErrorMessage = ResponseStrings.EvidenceOfIdentityTypeNotProvided;
                return response;
            }

            // Assisted registration?
            if (dependantRegistration)
            {
                // An assisted registration needs representative demographics that pass the same
                // checks as the patient's, with errors prefixed by the Representative label;
                // missing demographics are rejected.
                if (representativeDemographics != null)
                {
                    response.HipsResponse = ValidateDemographics(representativeDemographics, ResponseStrings.Representative);
                    if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;
                }
                else
                {
                    response.HipsResponse.Status = HipsResponseIndicator.Rejected;
                    response.HipsResponse.HipsErrorMessage = ResponseStrings.RepresentativeNotProvided;
                    return response;
                }
            }

            // The validators run in a fixed order and the first one that is not Success is
            // returned, so a caller sees only the first problem found. A null consent form passes.
            response.HipsResponse = ValidateConsentForm(consentForm);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            // This call can append MBS and PBS past-assimilation entries to documentConsent. The
            // same list is later passed to CreateRequest, so the request carries the appended
            // entries.
            response.HipsResponse = ValidateDocumentConsent(documentConsent);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

            // A false acceptedTermsAndConditions stops registration here.
            response.HipsResponse = ValidateTermsAndConditions(acceptedTermsAndConditions);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

            // Besides requiring a channel, this checks the format of an SMS number or an email
            // address.
            response.HipsResponse = ValidateIvcCorrespondence(correspondenceChannel);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

            // This check and the later request building depend on representativeDemographics being
            // non-null, not on dependantRegistration. Demographics supplied without that flag are
            // therefore still sent as a representative and still need the declaration.
            response.HipsResponse = ValidateRepresentativeDeclaration(representativeDemographics, representativeDeclaration);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

            //Patient Registration
            Hospital hospital;
            // These are filled through out parameters by one of the two branches below, then used
            // for the PCEHR existence check and the request.
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;

            // A Demographic identifier is matched on the supplied demographics; every other
            // identifier type goes through the hospital and local patient lookup in the else
            // branch.
            if (patientIdentifier is Demographic)
            {
                // Patient demographics get the same name, date of birth and Medicare or DVA checks
                // as a representative's, labelled Patient.
                response.HipsResponse = ValidateDemographics(patientIdentifier as Demographic, ResponseStrings.Patient);
                if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

                response.HipsResponse = patientAccess.GetVisitorHospital(patientIdentifier, out hospital);
                if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

                // With no known patientMasterId the patient is looked up from the demographics.
                // With one, that record is loaded and overwritten with the supplied name, date of
                // birth, Medicare and DVA details.
                if (patientMasterId == 0)
                    response.HipsResponse = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, true);
                else
                    response.HipsResponse = GetAndUpdatePatient(patientAccess, patientIdentifier as Demographic, patientMasterId, hospital, user, out hospitalPatient, out patientMaster);

                // MatchResultsReturned is let through as well as Success; IHI validation below
                // resolves it.
                if (response.HipsResponse.Status != HipsResponseIndicator.Success && response.HipsResponse.Status != HipsResponseIndicator.MatchResultsReturned)
                    return response;

                // If no patient record came back, the lookup's response is returned unchanged.
                if (patientMaster == null || hospitalPatient == null) return response;

                // Age and representative rules are checked against the stored record's registered
                // date of birth, so they can only run after the lookup.
                HipsResponse hipsResponse = ValidatePatientAndRepresentative(patientMaster, representativeDemographics);
                if (hipsResponse.Status != HipsResponseIndicator.Success)
                {
                    response.HipsResponse = hipsResponse;
                    return response;
                }

                // If the patient can not be directly matched.
                if (response.HipsResponse.Status == HipsResponseIndicator.MatchResultsReturned && !Settings.Instance.BypassHIService)
                {
                    // When the match was only partial and the HI Service is in use, an Active IHI
                    // status is needed to continue. Any other status returns NoMatch with the IHI
                    // service's error message and, when known, the patient master id.
                    Ihi.PatientIhiValidation patientIhiValidation = new Ihi.PatientIhiValidation();
                    IhiSearchResponse ihiValidationResponse = patientIhiValidation.GetValidatedIhi(patientIdentifier, hospital, user, patientMaster, patientMaster.DateOfBirth);

                    // The IHI of the patient could not be validated
                    if (ihiValidationResponse.IhiStatus != IhiStatus.Active)
                    {
                        response.HipsResponse.Status = HipsResponseIndicator.NoMatch;
                        response.HipsResponse.HipsErrorMessage = ihiValidationResponse.HipsResponse.HipsErrorMessage;
                        if (patientMaster.PatientMasterId != null) response.PatientMasterId = patientMaster.PatientMasterId.Value;
                        return response;
                    }
                    else
                    {
                        // An Active IHI turns the partial match into Success so registration
                        // continues.
                        response.HipsResponse.Status = HipsResponseIndicator.Success;
                    }
                }
                else if (response.HipsResponse.Status == HipsResponseIndicator.MatchResultsReturned && Settings.Instance.BypassHIService)
                {
                    // With the HI Service bypassed, a partial match is accepted without IHI
                    // validation.
                    response.HipsResponse.Status = HipsResponseIndicator.Success;

                }

                // A patient who already holds an IHI has it revalidated, and
                // ValidateLocalIhiInformation is then run against the current response before
                // registration.
                if (!string.IsNullOrEmpty(patientMaster.Ihi))
                {
                    Ihi.PatientIhiValidation patientIhiValidation = new Ihi.PatientIhiValidation();
                    patientIhiValidation.RevalidateIhi(patientMaster, hospital, user);
                    patientAccess.ValidateLocalIhiInformation(patientMaster, response.HipsResponse);
                }
            }
            else
            {
                // Non-demographic identifiers resolve the hospital with GetHospital rather than
                // GetVisitorHospital, and the patient lookup receives false instead of true.
                response.HipsResponse = patientAccess.GetHospital(patientIdentifier, out hospital);
                if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

                response.HipsResponse = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);

                // IHI revalidation runs for both a full and a partial match, and its failures are
                // turned into responses here rather than propagated.
                if (response.HipsResponse.Status == HipsResponseIndicator.MatchResultsReturned || response.HipsResponse.Status == HipsResponseIndicator.Success)
                {
                    Ihi.PatientIhiValidation patientIhiValidation = new Ihi.PatientIhiValidation();
                    try
                    {
                        patientIhiValidation.RevalidateIhi(patientMaster, hospital, user);
                    }
                    catch (PcehrServiceUnavailableException psue)
                    {
                        // An unavailable service returns the HipsResponse carried by the
                        // exception, replacing the lookup's response.
                        response.HipsResponse = psue.Detail;
                        return response;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure reports Error with the exception message while keeping
                        // the rest of the lookup response.
                        response.HipsResponse.Status = HipsResponseIndicator.Error;
                        response.HipsResponse.HipsErrorMessage = ex.Message;
                        return response;
                    }

                    patientAccess.ValidateLocalIhiInformation(patientMaster, response.HipsResponse);
                }

                // When no patient was found, the lookup's status is returned as it is.
                if (patientMaster == null) return response;

                // Same age and representative checks as in the demographic branch.
                HipsResponse hipsResponse = ValidatePatientAndRepresentative(patientMaster, representativeDemographics);
                if (hipsResponse.Status != HipsResponseIndicator.Success)
                {
                    response.HipsResponse = hipsResponse;
                    return response;
                }
            }

            // Both branches meet here. Only Success goes on, so any other status left behind, such
            // as an unresolved MatchResultsReturned, is returned to the caller.
            if (response.HipsResponse.Status != HipsResponseIndicator.Success) return response;

            // Check if the PCEHR already exists

            if (patientMaster.Ihi != null)
            {
                // The existence check needs an IHI, so a patient without one goes straight to
                // request building. A PcehrExists answer with no value also lets registration
                // continue.
                DoesPcehrExist pcehrExists = new DoesPcehrExist();
                DoesPcehrExistResponse pcehrExistsResponse = pcehrExists.PcehrExists(null, hospital, patientMaster, user);

                if (pcehrExistsResponse.PcehrExists.HasValue)
                {
                    if (pcehrExistsResponse.PcehrExists.Value)
                    {
                        // An existing PCEHR stops registration with AlreadyExists, and the
                        // registration service is not called.
                        response.HipsResponse.Status = HipsResponseIndicator.AlreadyExists;
                        response.HipsResponse.HipsErrorMessage = ResponseStrings.PcehrExists;
                        return response;
                    }
                }
            }

            // Build the Request

            registerPCEHR request;

            // Whether representative demographics are present picks the overload; the shorter one
            // passes null and a false declaration to the full one.
            if (representativeDemographics != null)
            {
                response.HipsResponse = CreateRequest(patientMaster, representativeDemographics, identityType, indigenousStatus, documentConsent, correspondenceChannel,
                    acceptedTermsAndConditions, representativeDeclaration, consentForm, out request);
            }
            else
            {
                response.HipsResponse = CreateRequest(patientMaster, identityType, indigenousStatus, documentConsent, correspondenceChannel,
                    acceptedTermsAndConditions, consentForm, out request);
            }

            // CreateRequest always returns Success, so this gate passes whenever a request was
            // built. The whole response object, not only HipsResponse, is then replaced by the
            // result of _CallRegisterPcehr.
            if (response.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                response = _CallRegisterPcehr(patientIdentifier, patientMaster, hospital, request, user);
            }

            return response;
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="identityType">Type of the identity.</param>
        /// <param name="indigenousStatus">The indigenous status.</param>
        /// <param name="documentConsent">The document consent.</param>
        /// <param name="correspondenceChannel">The correspondence channel.</param>
        /// <param name="acceptedTermsAndConditions">if set to <c>true</c> [accepted terms and conditions].</param>
        /// <param name="consentForm">The consent form.</param>
        /// <param name="request">The request.</param>
        /// <returns>HipsResponse status</returns>
        private static HipsResponse CreateRequest(PatientMaster patientMaster, EvidenceOfIdentityType identityType, IndigenousStatus indigenousStatus, List<RegistrationDocumentConsent> documentConsent,
            RegistrationCorrespondenceChannel correspondenceChannel, bool acceptedTermsAndConditions, Attachment consentForm, out registerPCEHR request)
        {
            // Non-assisted form: passing a null representative means no representative element is
            // added and the declaration stays unspecified.
            return CreateRequest(patientMaster, null, identityType, indigenousStatus, documentConsent, correspondenceChannel,
                acceptedTermsAndConditions, false, consentForm, out request);
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="representativeDemographics">The demographics of the representative, null if not an assisted registration.</param>
        /// <param name="identityType">Type of the identity.</param>
        /// <param name="indigenousStatus">The indigenous status.</param>
        /// <param name="documentConsent">The document consent.</param>
        /// <param name="correspondenceChannel">The correspondence channel.</param>
        /// <param name="acceptedTermsAndConditions">if set to <c>true</c> [accepted terms and conditions].</param>
        /// <param name="representativeDeclaration">If representativeDemographics is not null, certifies that the representative is authorised to represent for the purpose of the registration.</param>
        /// <param name="consentForm">The consent form.</param>
        /// <param name="request">The request.</param>
        /// <returns>HipsResponse status</returns>
        private static HipsResponse CreateRequest(PatientMaster patientMaster, Demographic representativeDemographics, EvidenceOfIdentityType identityType, IndigenousStatus indigenousStatus, List<RegistrationDocumentConsent> documentConsent,
            RegistrationCorrespondenceChannel correspondenceChannel, bool acceptedTermsAndConditions, bool representativeDeclaration, Attachment consentForm, out registerPCEHR request)
        {
            // Always returned as Success: this method only maps values, and RegisterPatient calls
            // it after every validator has passed.
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            request = new registerPCEHR();

            // Individual demographics are sent only for a patient with no IHI; when an IHI exists,
            // the element is left null.
            if (patientMaster.Ihi == null)
                request.individual = SetIndividual(patientMaster);

            request.assertions = new registerPCEHRAssertions();

            if (representativeDemographics != null)
            {
                // Setting representativeDeclarationSpecified marks the optional boolean for XML
                // serialisation; without it XmlSerializer leaves representativeDeclaration out of
                // the message.
                request.representative = SetRepresentative(representativeDemographics);
                request.assertions.representativeDeclaration = representativeDeclaration;
                request.assertions.representativeDeclarationSpecified = true;
            }

            // The Set* helpers below map each assertion from the HIPS enumerations to the
            // service's generated types.
            request.assertions.ivcCorrespondence = SetIvcCorrespondence(correspondenceChannel);
            request.assertions.documentConsent = SetDocumentConsent(documentConsent);
            request.assertions.identity = new registerPCEHRAssertionsIdentity();
            request.assertions.identity.evidenceOfIdentity = SetEvidenceOfIdentity(identityType);
            request.assertions.identity.indigenousStatus = SetIndigenousStatus(indigenousStatus);

            // The signed consent form contents are attached only when a form was supplied, after
            // ValidateConsentForm has checked its size and name.
            if (consentForm != null)
            {
                request.assertions.identity.signedConsentForm = consentForm.Contents;
            }

            request.assertions.acceptedTermsAndConditions = acceptedTermsAndConditions;

            return response;
        }

        /// <summary>
        /// Gets the demographics of the selected patient and updates their names and DOB.
        /// </summary>
        /// <param name="patientAccess">The patient access object.</param>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="patientMasterId">The patient master ID.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="user">The user.</param>
        /// <param name="hospitalPatient">The returned hospital patient object.</param>
        /// <param name="patientMaster">The returned patient master object.</param>
        /// <returns>Status of operation</returns>
        private static HipsResponse GetAndUpdatePatient(PatientAccess patientAccess, Demographic patientIdentifier, int patientMasterId,
            Hospital hospital, UserDetails user, out HospitalPatient hospitalPatient, out PatientMaster patientMaster)
        {
            HipsResponse hipsResponse;
            // Wraps the known id together with the hospital code and code system taken from the
            // supplied demographics.
            PatientMasterId patientIdentifierExistingPatient = new PatientMasterId(patientMasterId, patientIdentifier.HospitalCode, patientIdentifier.HospitalCodeSystem, -1);

            // This GetPatient overload fills hospitalPatient and patientMaster, and the update
            // below runs only on Success.
            hipsResponse = patientAccess.GetPatient(patientIdentifierExistingPatient, hospital, out hospitalPatient, out patientMaster);

            // Update the given name, family name, Date of Birth.
            if (hipsResponse.Status == HipsResponseIndicator.Success)
            {
                // The supplied demographics replace the stored current name, date of birth,
                // Medicare number, IRN and DVA number unconditionally, so an empty supplied DVA or
                // Medicare value overwrites a stored one.
                patientMaster.SetNewCurrentName(-1, patientIdentifier.GivenName, patientIdentifier.FamilyName, -1);
                patientMaster.DateOfBirth = patientIdentifier.DateOfBirth;
                patientMaster.MedicareNumber = patientIdentifier.MedicareNumber;
                patientMaster.MedicareIrn = patientIdentifier.MedicareIrn;
                patientMaster.DvaNumber = patientIdentifier.DvaNumber;

                SqlTransaction sqlTransaction = null;
                PatientMasterDl patientMasterDl = new PatientMasterDl(user);

                // A false result from Update turns the lookup's response into Error. On success,
                // ValidateLocalIhiInformation runs on the updated record using the same response
                // object.
                if (patientMasterDl.Update(patientMaster, sqlTransaction) == false)
                {
                    hipsResponse.Status = HipsResponseIndicator.Error;
                    hipsResponse.HipsErrorMessage = "Failed to update patient details";
                    return hipsResponse;
                }
                else
                {
                    patientAccess.ValidateLocalIhiInformation(patientMaster, hipsResponse);
                }
            }

            return hipsResponse;
        }

        /// <summary>
        /// Inserts a row to audit the result of the register PCEHR service. If the patient IHI is null, replace the IHI with the string "Visitor".
        /// If registerPCEHR was called and the response was successful, redact the IVC Code in the record saved to the audit so that it cannot be replicated.
        /// </summary>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="user">The user.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="auditOperationName">Name of the service call.</param>
        /// <param name="response">The response of the service call.</param>
        /// <param name="pcehrClient">The PCEHR client.</param>
        /// <returns>Success of operation.</returns>
        private static bool InsertRegistrationAudit(PatientMaster patientMaster, UserDetails user, Hospital hospital, string auditOperationName, HipsResponse response, RegisterPCEHRClient pcehrClient)
        {
            // Redaction applies only to the RegisterPcehr operation and only when a SOAP response
            // was captured. The rewritten XML is stored back into pcehrClient.SoapMessages, so the
            // client's copy loses the IVC code as well as the audit row.
            if (auditOperationName == AuditOperationNames.RegisterPcehr && !string.IsNullOrEmpty(pcehrClient.SoapMessages.SoapResponse))
            {
                XmlDocument soapResponse = new XmlDocument();
                // The captured SOAP text is parsed into a DOM so that the IVC code node can be
                // located by XPath.
                soapResponse.Load(new StringReader(pcehrClient.SoapMessages.SoapResponse));

                // XmlStringMap.IvcCodeXPath is evaluated with these two prefix bindings for the
                // SOAP envelope and registration namespaces.
                XmlNamespaceManager xmlns = new XmlNamespaceManager(new NameTable());
                xmlns.AddNamespace("s", XmlStringMap.SoapEnvelopeNamespace);
                xmlns.AddNamespace("p", XmlStringMap.PcehrRegistrationNamespace);

                XmlNode ivcCodeNode = soapResponse.SelectSingleNode(XmlStringMap.IvcCodeXPath, xmlns);
                // A response without an IVC code node is still saved back; after the XmlDocument
                // round trip its text may differ in formatting from what was captured.
                if (ivcCodeNode != null)
                {
                    ivcCodeNode.InnerText = XmlStringMap.IvcCodeRedacted;
                }

                StringWriter stringWriter = new StringWriter();
                soapResponse.Save(stringWriter);
                pcehrClient.SoapMessages.SoapResponse = stringWriter.ToString();
            }

            // A patient without an IHI is audited against the object returned by Helpers.Clone,
            // with its IHI set to "Visitor".
            if (patientMaster.Ihi == null)
            {
                PatientMaster tempPatientMaster = Helpers.Clone(patientMaster);
                tempPatientMaster.Ihi = "Visitor";

                return Helpers.InsertAudit(tempPatientMaster, user, hospital, AuditOperationNames.RegisterPcehr, response, pcehrClient.SoapMessages);
            }
            else
            {
                return Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.RegisterPcehr, response, pcehrClient.SoapMessages);
            }
        }

        /// <summary>
        /// Converts the document consent list to the document consent assertions of a registerPCEHR service.
        /// </summary>
        /// <param name="documentConsent">The document consent.</param>
        /// <returns>The document consent assertions.</returns>
        private static registerPCEHRAssertionsDocument[] SetDocumentConsent(List<RegistrationDocumentConsent> documentConsent)
        {

            // Builds one assertion per list entry, in list order, including any past-assimilation
            // entries added by ValidateDocumentConsent; duplicate entries become duplicate
            // assertions.
            registerPCEHRAssertionsDocument[] RegistrationDocumentConsent = new registerPCEHRAssertionsDocument[documentConsent.Count];
            for (int i = 0; i < documentConsent.Count; ++i)
            {
                registerPCEHRAssertionsDocument RegistrationDocument = new registerPCEHRAssertionsDocument();
                // Each consent type maps to the matching generated enum value; a type with no case
                // leaves that field as constructed.
                switch (documentConsent[i].DocumentConsentType)
                {
                    case RegistrationDocumentConsentType.AustralianOrganDonorRegistrationData:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.AUSTRALIANORGANDONORREGISTRATIONDATA;
                        break;

                    case RegistrationDocumentConsentType.AustralianChildhoodImmunisationRegister:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.AUSTRALIANCHILDHOODIMMUNISATIONREGISTER;
                        break;
                    case RegistrationDocumentConsentType.MedicareBenefitsSchedule:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.MEDICAREBENEFITSSCHEDULE;
                        break;
                    case RegistrationDocumentConsentType.MbsPastAssimilation:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.MBSPASTASSIMILATION;
                        break;
                    case RegistrationDocumentConsentType.PharmaceuticalBenefitsSchedule:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.PHARMACEUTICALBENEFITSSCHEDULE;
                        break;
                    case RegistrationDocumentConsentType.PbsPastAssimilation:
                        RegistrationDocument.type = registerPCEHRAssertionsDocumentType.PBSPASTASSIMILATION;
                        break;
                }

                // Only Consent and Opt_Out are mapped; any other status leaves the field as
                // constructed.
                switch (documentConsent[i].DocumentConsentStatus)
                {
                    case RegistrationDocumentConsentStatus.Consent:
                        RegistrationDocument.status = registerPCEHRAssertionsDocumentStatus.CONSENT;
                        break;
                    case RegistrationDocumentConsentStatus.Opt_Out:
                        RegistrationDocument.status = registerPCEHRAssertionsDocumentStatus.OPTOUT;
                        break;
                }

                RegistrationDocumentConsent[i] = RegistrationDocument;
            }

            return RegistrationDocumentConsent;
        }

        /// <summary>
        /// Sets the evidence of identity.
        /// </summary>
        /// <param name="identityType">Type of the identity.</param>
        /// <returns></returns>
        private static registerPCEHRAssertionsIdentityEvidenceOfIdentity
            SetEvidenceOfIdentity(EvidenceOfIdentityType identityType)
        {
            // Each evidence type maps one to one to the generated type. RegisterPatient rejects
            // the zero value earlier, and any value with no case leaves type as constructed.
            registerPCEHRAssertionsIdentityEvidenceOfIdentity evidenceOfIdentity = new registerPCEHRAssertionsIdentityEvidenceOfIdentity();
            switch (identityType)
            {
                case EvidenceOfIdentityType.BirthCertificate:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.BIRTHCERTIFICATE;
                    break;
                case EvidenceOfIdentityType.DriversLicence:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.DRIVERSLICENCE;
                    break;
                case EvidenceOfIdentityType.MedicareCard:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.MEDICARECARD;
                    break;
                case EvidenceOfIdentityType.AusPass:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.AUSPASS;
                    break;
                case EvidenceOfIdentityType.DVACard:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.DVACARD;
                    break;
                case EvidenceOfIdentityType.ConcessionaryCard:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.CONCESSIONARYCARD;
                    break;
                case EvidenceOfIdentityType.RefugeeCard:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.REFUGEECARD;
                    break;
                case EvidenceOfIdentityType.ImmiCard:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.IMMICARD;
                    break;
                case EvidenceOfIdentityType.PassportOrOtherTravelDocument:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.PASSPORTOROTHERTRAVELDOCUMENT;
                    break;
                case EvidenceOfIdentityType.Other:
                    evidenceOfIdentity.type = registerPCEHRAssertionsIdentityEvidenceOfIdentityType.OTHER;
                    break;
            }

            return evidenceOfIdentity;
        }

        /// <summary>
        /// Sets the indigenous status.
        /// </summary>
        /// <param name="indigenousStatus">The indigenous status.</param>
        /// <returns></returns>
        private static registerPCEHRAssertionsIdentityIndigenousStatus
            SetIndigenousStatus(IndigenousStatus indigenousStatus)
        {
            // Starts at ABORIGINAL, so a value matching no case below is sent as ABORIGINAL;
            // RegisterPatient rejects the zero value before this runs.
            registerPCEHRAssertionsIdentityIndigenousStatus indigenous =
                registerPCEHRAssertionsIdentityIndigenousStatus.ABORIGINAL;

            switch (indigenousStatus)
            {
                case IndigenousStatus.Aboriginal:
                    indigenous = registerPCEHRAssertionsIdentityIndigenousStatus.ABORIGINAL;
                    break;
                case IndigenousStatus.TorresStraitIslander:
                    indigenous = registerPCEHRAssertionsIdentityIndigenousStatus.TORRESSTRAITISLANDER;
                    break;
                case IndigenousStatus.BothAboriginalAndTorresStraitIslander:
                    indigenous =
                        registerPCEHRAssertionsIdentityIndigenousStatus.BOTHABORIGINALANDTORRESSTRAITISLANDER;
                    break;
                case IndigenousStatus.NotAboriginalOrTorresStraitIslander:
                    indigenous =
                        registerPCEHRAssertionsIdentityIndigenousStatus.NOTABORIGINALORTORRESSTRAITISLANDER;
                    break;
                case IndigenousStatus.NotStated:
                    indigenous = registerPCEHRAssertionsIdentityIndigenousStatus.NOTSTATED;
                    break;
            }

            return indigenous;
        }

        /// <summary>
        /// Sets the individual.
        /// </summary>
        /// <param name="patientMaster">The patient master.</param>
        /// <returns></returns>
        private static registerPCEHRIndividual
            SetIndividual(PatientMaster patientMaster)
        {
            registerPCEHRIndividual individual = new registerPCEHRIndividual();
            registerPCEHRIndividualDemographics demographics = new registerPCEHRIndividualDemographics();

            nameTypeSupp name = new nameTypeSupp();
            // Only the first entry of Names is used, and its given names are split on spaces into
            // separate elements, so "Anne Marie" becomes two given names.
            name.givenName = patientMaster.Names[0].GivenNames.Split(' ');
            name.familyName = patientMaster.Names[0].FamilyName;

            demographics.name = name;
            demographics.dateOfBirth = patientMaster.DateOfBirth;
            // CurrentSexId is an integer, so the int overload of SetSex is used here.
            demographics.sex = SetSex(patientMaster.CurrentSexId);

            // Medicare number and IRN are sent together only when a number is stored; the DVA
            // number is assigned either way.
            if (!string.IsNullOrEmpty(patientMaster.MedicareNumber))
            {
                demographics.medicareCardNumber = patientMaster.MedicareNumber;
                demographics.medicareIRN = patientMaster.MedicareIrn;
            }

            demographics.dvaFileNumber = patientMaster.DvaNumber;

            individual.demographics = demographics;

            return individual;
        }

        /// <summary>
        /// Sets the ivc correspondence.
        /// </summary>
        /// <param name="correspondenceChannel">The correspondence channel.</param>
        /// <returns></returns>
        private static registerPCEHRAssertionsIvcCorrespondence SetIvcCorrespondence(RegistrationCorrespondenceChannel correspondenceChannel)
        {
            registerPCEHRAssertionsIvcCorrespondence ivcCorrespondence = new registerPCEHRAssertionsIvcCorrespondence();
            // contactDetail is filled only for Email and SMS, from the email address or the phone
            // number respectively.
            contactDetailsType contactDetail = new contactDetailsType();
            switch (correspondenceChannel.Channel)
            {
                case IvcCorrespondenceChannel.Email:
                    ivcCorrespondence.channel = registerPCEHRAssertionsIvcCorrespondenceChannel.EMAIL;
                    contactDetail.emailAddress = correspondenceChannel.email;
                    break;
                case IvcCorrespondenceChannel.HealthcareProvider:
                    ivcCorrespondence.channel = registerPCEHRAssertionsIvcCorrespondenceChannel.HEALTHCAREPROVIDER;
                    break;
                case IvcCorrespondenceChannel.PhoneCall:
                    ivcCorrespondence.channel = registerPCEHRAssertionsIvcCorrespondenceChannel.PHONECALL;
                    break;
                case IvcCorrespondenceChannel.PublicNominatedServiceProvider:
                    ivcCorrespondence.channel = registerPCEHRAssertionsIvcCorrespondenceChannel.PUBLICNOMINATEDSERVICEPROVIDER;
                    break;
                case IvcCorrespondenceChannel.SMS:
                    ivcCorrespondence.channel = registerPCEHRAssertionsIvcCorrespondenceChannel.SMS;
                    contactDetail.mobilePhoneNumber = correspondenceChannel.phoneNumber;
                    break;
            }

            // Contact details are attached only when an email or mobile number was filled in, so
            // HealthcareProvider, PhoneCall and PublicNominatedServiceProvider send a channel with
            // no contact details.
            if (!string.IsNullOrEmpty(contactDetail.emailAddress) || !string.IsNullOrEmpty(contactDetail.mobilePhoneNumber))
            {
                ivcCorrespondence.contactDetails = contactDetail;
            }

            return ivcCorrespondence;
        }

        /// <summary>
        /// Sets the representative.
        /// </summary>
        /// <param name="representativeDemographics">The demographics.</param>
        /// <returns></returns>
        private static registerPCEHRRepresentative
            SetRepresentative(Demographic representativeDemographics)
        {
            registerPCEHRRepresentative representative = new registerPCEHRRepresentative();
            registerPCEHRRepresentativeDemographics demographics = new registerPCEHRRepresentativeDemographics();

            nameTypeSupp name = new nameTypeSupp();
            // Unlike SetIndividual, the representative's given name is not split: "Anne Marie" is
            // sent as one element.
            name.givenName = new string[] { representativeDemographics.GivenName };
            name.familyName = representativeDemographics.FamilyName;

            demographics.name = name;
            demographics.dateOfBirth = representativeDemographics.DateOfBirth;
            // Demographic.Sex is a SexEnumerator, so the enum overload of SetSex is used.
            demographics.sex = SetSex(representativeDemographics.Sex);

            // Medicare and DVA values are copied as supplied, without the empty check used for the
            // individual; ValidatePatientAndRepresentative has already required a Medicare number
            // for any representative.
            demographics.medicareCardNumber = representativeDemographics.MedicareNumber;
            demographics.medicareIRN = representativeDemographics.MedicareIrn;
            demographics.dvaFileNumber = representativeDemographics.DvaNumber;

            representative.demographics = demographics;
            return representative;
        }

        /// <summary>
        /// Sets the sex.
        /// </summary>
        /// <param name="demographicSex">The demographic sex.</param>
        /// <returns></returns>
        private static sex SetSex(SexEnumerator demographicSex)
        {
            // The local named sex has the same name as its generated type, and C# resolves
            // sex.MALE below to that type's member.
            sex sex;
            // Intersex maps to UNDETERMINED, and every value other than Male, Female and Intersex
            // becomes NOTSTATED.
            switch (demographicSex)
            {
                case SexEnumerator.Male:
                    sex = sex.MALE;
                    break;
                case SexEnumerator.Female:
                    sex = sex.FEMALE;
                    break;
                case SexEnumerator.Intersex:
                    sex = sex.UNDETERMINED;
                    break;
                default:
                    sex = sex.NOTSTATED;
                    break;
            }
            return sex;
        }

        /// <summary>
        /// Sets the sex.
        /// </summary>
        /// <param name="sex">The demographic sex.</param>
        /// <returns></returns>
        private static sex SetSex(int sex)
        {
            // The int parameter is named sex, which hides the generated type's simple name, so the
            // type is written in full throughout this overload.
            Torvirix.VendorLibrary.PCEHR.RegisterPCEHR.sex pcehrSex;
            // The integer is compared with the SexEnumerator values cast to int, so a stored id
            // equal to Female maps to FEMALE; any id without a case becomes NOTSTATED.
            switch (sex)
            {
                case (int)SexEnumerator.Male:
                    pcehrSex = Torvirix.VendorLibrary.PCEHR.RegisterPCEHR.sex.MALE;
                    break;
                case (int)SexEnumerator.Female:
                    pcehrSex = Torvirix.VendorLibrary.PCEHR.RegisterPCEHR.sex.FEMALE;
                    break;
                case (int)SexEnumerator.Intersex:
                    pcehrSex = Torvirix.VendorLibrary.PCEHR.RegisterPCEHR.sex.UNDETERMINED;
                    break;
                default:
                    pcehrSex = Torvirix.VendorLibrary.PCEHR.RegisterPCEHR.sex.NOTSTATED;
                    break;
            }
            return pcehrSex;
        }


        /// <summary>
        /// Validates the consent form sent by the client.
        /// </summary>
        /// <param name="consentForm">The consent form</param>
        /// <returns>A HipsResponse.</returns>
        private static HipsResponse ValidateConsentForm(Attachment consentForm)
        {
            // The consent form is optional, so a null form passes as Success.
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            if (consentForm != null)
            {
                string consentFormFileName = consentForm.FileName;
                // Size is checked first, on the length of the contents, before the file name is
                // looked at.
                long consentFormSize = consentForm.Contents.Length;

                if (consentFormSize > PCEHR_CONSENT_FORM_SIZE_LIMIT)
                {
                    // The size is formatted with group separators for the message, so 250000
                    // appears as 250,000 where the culture uses a comma.
                    string errorMessage = string.Format(ResponseStrings.ConsentFormTooLarge, consentFormFileName, string.Format("{0:#,###0}", consentFormSize));
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = errorMessage;
                    return response;
                }

                string extension;

                try
                {
                    // Names containing / or \ are rejected before FileInfo sees them, so only a
                    // bare file name is accepted and no directory part can reach the extension
                    // check.
                    if (consentFormFileName.Contains('/') || consentFormFileName.Contains('\\'))
                    {
                        response.Status = HipsResponseIndicator.Rejected;
                        response.HipsErrorMessage = ResponseStrings.FilenameContainsPathSeperators;
                        return response;
                    }

                    // FileInfo.Extension returns the text from the last dot, including the dot:
                    // "scan.final.PDF" gives ".PDF". A name without a dot yields no extension and
                    // fails the list check below.
                    extension = new FileInfo(consentFormFileName).Extension;
                }
                catch (ArgumentException)
                {
                    // FileInfo throws ArgumentException for a name it cannot accept, such as one
                    // with invalid path characters; that case is reported as an invalid filename
                    // and Rejected rather than raised.
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format(ResponseStrings.ConsentFormFilenameInvalid, consentFormFileName);
                    return response;
                }

                // The comparison ignores case under the current culture.
                if (!PCEHR_CONSENT_FORM_EXTENSIONS.Contains(extension, StringComparer.CurrentCultureIgnoreCase))
                {
                    string errorMessage = string.Format(ResponseStrings.ConsentFormTypeDisallowed, consentFormFileName);
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = errorMessage;
                    return response;
                }
            }

            return response;
        }

        /// <summary>
        /// Validates the demographics of the representative or dependent.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="demographicName">Either Representative or Patient.</param>
        /// <returns>A HipsResponse.</returns>
        private static HipsResponse ValidateDemographics(Demographic patientIdentifier, string demographicName)
        {
            // The checks run in order and return at the first failure, each message prefixed with
            // demographicName, for example "Representative: No family name provided."
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            if (string.IsNullOrEmpty(patientIdentifier.GivenName))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = string.Format("{0}: No given name provided.", demographicName);
                return response;
            }

            if (string.IsNullOrEmpty(patientIdentifier.FamilyName))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = string.Format("{0}: No family name provided.", demographicName);
                return response;
            }

            // The date of birth must lie between 140 years ago and now; both bounds are measured
            // against the local clock at the time of the call.
            if (patientIdentifier.DateOfBirth > DateTime.Now)
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = string.Format("{0}: Cannot have future dated date of birth.", demographicName);
                return response;
            }

            if (patientIdentifier.DateOfBirth < DateTime.Now.AddYears(-140))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = string.Format("{0}: Date of birth cannot be more than 140 years ago.", demographicName);
                return response;

            }

            // At least one of a Medicare or DVA number is required, and a DVA number on its own
            // skips the Medicare checks below.
            if (string.IsNullOrEmpty(patientIdentifier.MedicareNumber) && string.IsNullOrEmpty(patientIdentifier.DvaNumber))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = string.Format("{0}: Must include a Medicare or DVA number.", demographicName);
                return response;
            }

            if (!string.IsNullOrEmpty(patientIdentifier.MedicareNumber))
            {
                // A supplied Medicare number must pass Medicare.Validate and then needs an IRN
                // that parses as an integer from 1 to 9: "0", "10" and an empty IRN are all
                // rejected.
                if (!Medicare.Validate(patientIdentifier.MedicareNumber).Value)
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("{0}: Medicare number is incorrect.", demographicName);
                    return response;
                }

                int medicareIrn;
                if (!int.TryParse(patientIdentifier.MedicareIrn, out medicareIrn) || medicareIrn < 1 || medicareIrn > 9)
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("{0}: Medicare IRN must be a number between 1 and 9.", demographicName);
                    return response;
                }
            }

            return response;
        }

        /// <summary>
        /// Validates the document consent.
        /// </summary>
        /// <param name="documentConsent">The document consent.</param>
        /// <returns>A HipsResponse.</returns>
        private static HipsResponse ValidateDocumentConsent(List<RegistrationDocumentConsent> documentConsent)
        {
            // Each of ACIR, AODR, MBS and PBS must appear in the list at least once; only presence
            // is checked, not the status given or how often the type appears.
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            // Check is a document consent for each type is listed.
            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.AustralianChildhoodImmunisationRegister))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "Must provide a response for ACIR documents consent.";
                return response;
            }

            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.AustralianOrganDonorRegistrationData))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "Must provide a response for AODR documents consent.";
                return response;
            }

            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.MedicareBenefitsSchedule))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "Must provide a response for MBS documents consent.";
                return response;
            }

            //Backward compatibility
            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.MbsPastAssimilation))
            {
                // When MBS past assimilation is missing, a Consent on the first MBS entry implies
                // it, and a Consent entry for it is appended to the caller's list. An MBS Opt_Out
                // without an explicit past-assimilation entry is rejected.
                if (documentConsent.Find(d => d.DocumentConsentType == RegistrationDocumentConsentType.MedicareBenefitsSchedule).DocumentConsentStatus == RegistrationDocumentConsentStatus.Consent)
                {
                    RegistrationDocumentConsent mbsPastAssimilationConsent = new RegistrationDocumentConsent();
                    mbsPastAssimilationConsent.DocumentConsentType = RegistrationDocumentConsentType.MbsPastAssimilation;
                    mbsPastAssimilationConsent.DocumentConsentStatus = RegistrationDocumentConsentStatus.Consent;
                    documentConsent.Add(mbsPastAssimilationConsent);
                }
                else
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Must provide a response for MBS Past Assimilation documents consent.";
                    return response;
                }
            }

            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.PharmaceuticalBenefitsSchedule))
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "Must provide a response for PBS documents consent.";
                return response;
            }

            //Backward compatibility
            if (!documentConsent.Exists(d => d.DocumentConsentType == RegistrationDocumentConsentType.PbsPastAssimilation))
            {
                // The PBS past-assimilation rule mirrors the MBS one: a Consent entry is appended
                // when the first PBS entry is Consent, and the request is rejected otherwise.
                if (documentConsent.Find(d => d.DocumentConsentType == RegistrationDocumentConsentType.PharmaceuticalBenefitsSchedule).DocumentConsentStatus == RegistrationDocumentConsentStatus.Consent)
                {
                    RegistrationDocumentConsent pbsPastAssimilationConsent = new RegistrationDocumentConsent();
                    pbsPastAssimilationConsent.DocumentConsentType = RegistrationDocumentConsentType.PbsPastAssimilation;
                    pbsPastAssimilationConsent.DocumentConsentStatus = RegistrationDocumentConsentStatus.Consent;
                    documentConsent.Add(pbsPastAssimilationConsent);
                }
                else
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Must provide a response for PBS Past Assimilation documents consent.";
                    return response;
                }
            }

            return response;
        }

        /// <summary>
        /// Validate the IVC Correspondence Channel information.
        /// </summary>
        /// <param name="correspondenceChannel">The correspondence channel.</param>
        /// <returns>Valid.</returns>
        private static HipsResponse ValidateIvcCorrespondence(RegistrationCorrespondenceChannel correspondenceChannel)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            // A null channel object or NotSpecified is rejected before any channel-specific check.
            if (correspondenceChannel == null || correspondenceChannel.Channel == IvcCorrespondenceChannel.NotSpecified)
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "IVC Correspondence Channel has not been specified.";
                return response;
            }

            // Unlike the other failures, the SMS and email checks fall through to the final return
            // instead of returning at once; only one of them can apply because Channel holds a
            // single value.
            if (correspondenceChannel.Channel == IvcCorrespondenceChannel.SMS)
            {
                // An AUSTRALIAN mobile number.
                if ((correspondenceChannel.phoneNumber == null) || (correspondenceChannel.phoneNumber == string.Empty))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Mobile phone number is required for IVC SMS correspondence.";
                }
                else if (!Regex.IsMatch(correspondenceChannel.phoneNumber, @"^(\+?)(61)(4[0-9]{8})$|^([0+])(4[0-9]{8})$"))
                {
                    // Reached when the number fails the pattern. The pattern accepts 61 with an
                    // optional leading plus, or a single leading 0 or +, followed by 4 and eight
                    // more digits: "+61412345678", "61412345678" and "0412345678" pass, while
                    // "0212345678" or a number with spaces fails.
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Invalid mobile phone number.";
                }
            }

            if (correspondenceChannel.Channel == IvcCorrespondenceChannel.Email)
            {
                if ((correspondenceChannel.email == null) || (correspondenceChannel.email == string.Empty))
                {
                    // An empty address is reported separately from one that fails the email
                    // pattern.
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Email address is required for IVC email correspondence.";
                }
                else if (!Regex.IsMatch(correspondenceChannel.email, @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?"))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = "Invalid email address.";
                }
            }

            return response;
        }

        /// <summary>
        /// Validates the patient and representative.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="representative">The representative.</param>
        /// <returns>A HipsResponse</returns>
        private static HipsResponse ValidatePatientAndRepresentative(PatientMaster patient, Demographic representative)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            if (representative != null)
            {
                // For an assisted registration the dependant's registered date of birth must fall
                // within the last 18 years, so someone whose 18th birthday has passed is rejected.
                if (patient.RegisteredDateOfBirth < DateTime.Now.AddYears(-18))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("Dependant cannot be older than 18 years.");
                    return response;
                }

                // The dependant must be born at least 14 years after the representative, so a
                // 30-year-old representative can represent dependants aged up to 16.
                if (patient.RegisteredDateOfBirth < representative.DateOfBirth.AddYears(14))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("There cannot be less than a 14 year age gap between the dependant and the representative.");
                    return response;
                }

                // The representative must hold a Medicare number. When the patient record also has
                // one, the two must match exactly as strings.
                if (string.IsNullOrEmpty(representative.MedicareNumber))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("The representatives Medicare number must be provided.");
                    return response;
                }

                if (!string.IsNullOrEmpty(patient.MedicareNumber) && patient.MedicareNumber != representative.MedicareNumber)
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("The dependant and the representative must be on the same Medicare card.");
                    return response;
                }
            }
            else
            {
                // Without a representative, the individual must be at least 14: a registered date
                // of birth later than 14 years before now is rejected.
                if (patient.RegisteredDateOfBirth > DateTime.Now.AddYears(-14))
                {
                    response.Status = HipsResponseIndicator.Rejected;
                    response.HipsErrorMessage = string.Format("An individual cannot be less than 14 years old.");
                    return response;
                }
            }

            return response;
        }

        /// <summary>
        /// Validates the representative declaration.
        /// </summary>
        /// <param name="representativeDemographics">The representative demographics.</param>
        /// <param name="representativeDeclaration">if true  the representative declaration was made.</param>
        /// <returns></returns>
        private static HipsResponse ValidateRepresentativeDeclaration(Demographic representativeDemographics, bool representativeDeclaration)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);
            // The declaration is required only when representative demographics are present;
            // without them the flag is ignored.
            if (representativeDemographics != null && representativeDeclaration == false)
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "Representative declaration is required for assisted registration.";
            }

            return response;
        }

        /// <summary>
        /// Validates the terms and conditions have been accepted.
        /// </summary>
        /// <param name="acceptedTermsAndConditions">if set to <c>true</c> [accepted terms and conditions].</param>
        /// <returns>A HipsResponse.</returns>
        private static HipsResponse ValidateTermsAndConditions(bool acceptedTermsAndConditions)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success);

            // A false value rejects the registration with a message that refers to the latest
            // terms.
            if (acceptedTermsAndConditions == false)
            {
                response.Status = HipsResponseIndicator.Rejected;
                response.HipsErrorMessage = "The latest terms and conditions have not been accepted.";
            }

            return response;
        }
    }
}
