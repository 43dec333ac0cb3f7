/*
 * Looks up a patient's stored IHI, checks it against a supplied date of birth, and refreshes it
 * against the identifier service when it is older than a validity window or not Active. The window
 * in hours is fixed per instance by the constructors and read only by the hospital-based
 * GetValidatedIhi. That overload checks the user, revalidates through RevalidateIhi or registers
 * through PatientRegistration, and turns service outages into statuses. The identifier-based
 * GetValidatedIhi resolves hospital and patient, checks the date, then calls it and builds a
 * ValidatedIhiResponse. CheckReceivedValidatedIhi runs that per candidate patient of a received
 * message and picks a response matching the incoming consumer.
 */
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.Configuration.Attributes;
using HIPS.IhiSchemas.Exceptions;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas.Exceptions;
using torvirix.draviTro.ConsumerSearchIHI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace HIPS.CommonBusinessLogic.Ihi
{
    public class PatientIhiValidation
    {
        /// <summary>
        /// The configured day count becomes hours. For example, 7 days gives 168 hours, and a
        /// missing setting gives 0.
        /// </summary>
        public PatientIhiValidation()
        {
            IhiValidityPeriodHours = GetIhiValidationPeriodDays() * 24;
        }

        /// <summary>
        /// CheckReceivedValidatedIhi uses this to pick a window of 0 or 24 hours for one pass
        /// without touching the configured value.
        /// </summary>
        public PatientIhiValidation(int ihiValidityPeriodHours)
        {
            IhiValidityPeriodHours = ihiValidityPeriodHours;
        }

        /// <summary>
        /// A stored IHI is revalidated once its age in hours reaches this value. With 0, every
        /// lookup of a stored IHI calls the service.
        /// </summary>
        private int IhiValidityPeriodHours { get; set; }

        public static int GetIhiValidationPeriodDays()
        {
            int result;
            // TryParse leaves result at 0 when the key is missing or not an integer, and its
            // return value is ignored, so bad configuration reads as 0 days.
            int.TryParse(ConfigurationManager.AppSettings["IhiValidationPeriodDays"], out result);

            return result;
        }

        public bool GetUseStateIdentifierAsMrn()
        {
            bool useStateIdentifierAsMrn;

            // A missing or non-boolean setting yields false rather than an exception.
            if (bool.TryParse(ConfigurationManager.AppSettings["UseStateIdentifierAsMrn"],
                out useStateIdentifierAsMrn))
            {
                return useStateIdentifierAsMrn;
            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get the Ihi when the record is retrieved from the database
        /// </summary>
        public ValidatedIhiResponse GetValidatedIhi(PatientIdentifierBase patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            // This response is returned on every path. Its HipsResponse is replaced by each lookup
            // in turn, so an early return carries the failing lookup's status.
            var validatedIhiResponse = new ValidatedIhiResponse();

            try
            {
                var patientAccess = new PatientAccess(user);
                HospitalPatient hospitalPatient;
                PatientMaster patientMaster;
                Hospital hospital;

                validatedIhiResponse.HipsResponse = patientAccess.GetHospital(patientIdentifier, out hospital);

                if (validatedIhiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    return validatedIhiResponse;
                }

                // Unlike the hospital lookup, an Alert from GetPatient is accepted, so a patient
                // found with a warning still goes on to IHI validation.
                validatedIhiResponse.HipsResponse = patientAccess.GetPatient(patientIdentifier, hospital,
                                                                             out hospitalPatient,
                                                                             out patientMaster);

                if (validatedIhiResponse.HipsResponse.Status != HipsResponseIndicator.Success &&
                    validatedIhiResponse.HipsResponse.Status != HipsResponseIndicator.Alert)
                {
                    return validatedIhiResponse;
                }

                // The comparison date is the registered date of birth when the supplied date
                // matches it, otherwise the date of birth. For example, with a supplied
                // 1980-01-02, date of birth 1980-01-01 and registered 1980-01-02, the registered
                // date is chosen and the check passes.
                var dateOfBirthMasterToCompare = patientMaster.DateOfBirth;

                if (dateOfBirth.Date == patientMaster.RegisteredDateOfBirth.Date)
                {
                    dateOfBirthMasterToCompare = patientMaster.RegisteredDateOfBirth;
                }

                // A mismatch is reported as a validation failure, and the method returns before
                // any identifier service call is made.
                if (!dateOfBirthMasterToCompare.Date.Equals(dateOfBirth.Date))
                {
                    validatedIhiResponse.HipsResponse.Status = HipsResponseIndicator.ValidationFailed;
                    validatedIhiResponse.HipsResponse.HipsErrorMessage = string.Format(
                        ConstantsResource.DateOfBirthMismatch, dateOfBirth.Date,
                        dateOfBirthMasterToCompare.Date);

                    return validatedIhiResponse;
                }

                if (!ValidateInputDetails(patientMaster, patientIdentifier, hospital, dateOfBirth))
                {
                    EventLogger.WriteLog(
                        string.Format(ConstantsResource.DateOfBirthRegisteredDateOfBirthMismatch, patientIdentifier,
                                      hospital, dateOfBirth,
                                      dateOfBirthMasterToCompare), null, user,
                                      LogMessage.DateOfBirthMismatch);
                }

                // Passing patientMaster and the date lets the other overload skip its own patient
                // lookup and repeat the date check.
                var ihiResponse = GetValidatedIhi(patientIdentifier, hospital, user, patientMaster, dateOfBirth);

                // When the identifier service was unavailable, the stored IHI is still returned
                // and reported as Success with a stale-IHI message. The local IHI checks in the
                // final branch are skipped for this case.
                if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.ValidationPeriodHasExpiredReturnExisting)
                {
                    EventLogger.WriteLog(ConstantsResource.ReturningStaleIhi,
                                         new Exception(ihiResponse.HipsResponse.HipsErrorMessage), user,
                                         LogMessage.StaleIhiReturned);

                    validatedIhiResponse.HipsResponse.Status = HipsResponseIndicator.Success;
                    validatedIhiResponse.HipsResponse.HipsErrorMessage = ConstantsResource.ReturningStaleIhi;
                }

                else if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    validatedIhiResponse.HipsResponse = ihiResponse.HipsResponse;

                    return validatedIhiResponse;
                }

                else
                {
                    // The result of the local IHI checks is written into the response passed in,
                    // and any status other than Success ends the call before the IHI is populated.
                    patientAccess.ValidateLocalIhiInformation(patientMaster, validatedIhiResponse.HipsResponse);

                    if (validatedIhiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                    {
                        return validatedIhiResponse;
                    }
                }

                // This only logs. A difference between the two stored dates does not fail a
                // request that already passed the date check.
                if (!patientMaster.DateOfBirth.Date.Equals(patientMaster.RegisteredDateOfBirth.Date))
                {
                    EventLogger.WriteLog(ConstantsResource.DateOfBirthRegisteredDateOfBirthMismatch,
                                         new Exception(ihiResponse.HipsResponse.HipsErrorMessage), user,
                                         LogMessage.DateOfBirthMismatch);
                }

                // PopulateResponse reads IhiLastValidated.Value, so reaching here needs a recorded
                // validation time.
                PopulateResponse(validatedIhiResponse, patientIdentifier, hospitalPatient, patientMaster);
            }

            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.IhiRequestFailed, ex, user, LogMessage.IhiRequestFailed);

                validatedIhiResponse.HipsResponse = new HipsResponse(HipsResponseIndicator.GeneralError, null);
                validatedIhiResponse.HipsResponse.HipsErrorMessage = ex.Message;

                validatedIhiResponse.HipsResponse.ResponseCode = ex.GetType().ToString();
                validatedIhiResponse.HipsResponse.ResponseCodeDetails = ex.StackTrace;

                if (ex.InnerException != null)
                {
                    validatedIhiResponse.HipsResponse.ResponseCodeDetails = ex.InnerException.Message;
                }

                // A null ValidatedIhi keeps this response out of the matching filter in
                // CheckReceivedValidatedIhi.
                validatedIhiResponse.ValidatedIhi = null;
            }

            return validatedIhiResponse;
        }

        /// <summary>
        /// Get the Ihi when a patient is currently being registered in PCEHR
        /// </summary>
        public IhiSearchResponse GetValidatedIhi(PatientIdentifierBase patientIdentifier, Hospital hospital,
                                                 UserDetails user, PatientMaster patientMaster = null,
                                                 DateTime? dateOfBirth = null)
        {
            // The -1 casts mark statuses as not set. Early returns keep them, and the tail of the
            // method overwrites them from patientMaster.
            var ihiSearchResponse = new IhiSearchResponse { IhiRecordStatus = (IhiRecordStatus)(-1), IhiStatus = (IhiStatus)(-1) };

            // User details are filled from the hospital first. A failure returns InvalidUser
            // before any database or service work.
            if (!User.PopulateAndValidateUser(hospital, user))
            {
                EventLogger.WriteLog(ConstantsResource.InvalidUserDetails, null, user, LogMessage.InvalidUserDetails);

                ihiSearchResponse.HipsResponse.Status = HipsResponseIndicator.InvalidUser;
                ihiSearchResponse.HipsResponse.HipsErrorMessage = ConstantsResource.MissingUserValues;

                return ihiSearchResponse;
            }

            // The patient is fetched only when the caller did not supply one. Here only Success is
            // accepted, while the other overload also accepts Alert.
            if (patientMaster == null)
            {
                HospitalPatient hospitalPatient;
                var patientAccess = new PatientAccess(user);

                var response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient,
                                                                out patientMaster);

                if (response.Status != HipsResponseIndicator.Success)
                {
                    EventLogger.WriteLog(string.Format(ConstantsResource.CannotFindPatient, patientIdentifier, hospital.HospitalId), null, user, LogMessage.PatientNotFound);

                    ihiSearchResponse.HipsResponse = response;

                    return ihiSearchResponse;
                }
            }
            
            //Always checking this match for the existing patient in Db.
            if (!patientMaster.DateOfBirth.Date.Equals(patientMaster.RegisteredDateOfBirth.Date))
            {
               EventLogger.WriteLog(ConstantsResource.DateOfBirthRegisteredDateOfBirthMismatch, null, user, LogMessage.DateOfBirthMismatch);   
            }

            // With no supplied date, ValidateInputDetails returns true and the date check is
            // skipped. A false result means a date was given and matched neither stored date, and
            // an IHI lookup alert has already been inserted.
            if (!ValidateInputDetails(patientMaster, patientIdentifier, hospital, dateOfBirth))
            {

                var dateOfBirthMasterToCompare = patientMaster.DateOfBirth;

                if (dateOfBirth.Value.Date == patientMaster.RegisteredDateOfBirth.Date)
                {
                    dateOfBirthMasterToCompare = patientMaster.RegisteredDateOfBirth;
                }

                EventLogger.WriteLog(string.Format(ConstantsResource.InvalidIhiRequest, patientIdentifier, hospital,
                                          dateOfBirth,
                                          dateOfBirthMasterToCompare), null, user, LogMessage.DateOfBirthMismatch);

                ihiSearchResponse.HipsResponse.Status = HipsResponseIndicator.ValidationFailed;
                ihiSearchResponse.HipsResponse.HipsErrorMessage = string.Format(
                    ConstantsResource.DateOfBirthMismatch, dateOfBirth.Value.Date,
                    dateOfBirthMasterToCompare.Date);

                return ihiSearchResponse;
            }

            try
            {
                if (!string.IsNullOrEmpty(patientMaster.Ihi))
                {
                    //Lets see whether we need to do an update validation
                    var ihiValidationPeriod = DateTime.Now.Subtract(patientMaster.IhiLastValidated.Value);

                    // With a validity period of 0, every call revalidates because any elapsed
                    // time is at least 0 hours. An identifier that is not Active is revalidated
                    // regardless of age.
                    if ((ihiValidationPeriod.TotalHours >= IhiValidityPeriodHours) || patientMaster.IhiStatusId != (int)IhiStatus.Active)
                    {
                        // RevalidateIhi writes the searched IHI back to patientMaster, so the next
                        // line returns the refreshed value. For example, with a 168-hour window,
                        // an Active IHI checked 10 hours ago is returned unchanged, while one
                        // checked 200 hours ago is searched again.
                        RevalidateIhi(patientMaster, hospital, user);
                    }

                    ihiSearchResponse.Ihi = patientMaster.Ihi;
                }

                else
                {
                    // With no stored IHI the patient is registered through a fresh search. The
                    // result becomes the returned IHI, and patientMaster is updated by
                    // RegisterPatient.
                    var patientRegistration = new PatientRegistration();

                    ihiSearchResponse.Ihi = patientRegistration.RegisterPatient(patientMaster, hospital, user, true);
                }
            }
            catch (IhiServiceUnavailableException ex)
            {
                ihiSearchResponse.HipsResponse.Status = HipsResponseIndicator.ValidationPeriodHasExpiredReturnExisting;
                ihiSearchResponse.HipsResponse.HipsErrorMessage = ResponseStrings.IhiRequiresValidation;
                ihiSearchResponse.HipsResponse.ResponseCodeDescription = ex.Message;
            }
            catch (PcehrServiceUnavailableException ex)
            {
                // A detailed HipsResponse carried by the exception is passed on as-is. Otherwise a
                // generic PCEHR connection error is built.
                if (ex.Detail != null)
                    ihiSearchResponse.HipsResponse = ex.Detail;
                else
                {
                    ihiSearchResponse.HipsResponse.Status = HipsResponseIndicator.PcehrConnectionError;
                    ihiSearchResponse.HipsResponse.HipsErrorMessage = ResponseStrings.PcehrSystemTemporarilyUnavailable;
                    ihiSearchResponse.HipsResponse.ResponseCodeDescription = ex.Message;
                }
                
            }
            // This runs after either catch as well, so statuses and names always reflect whatever
            // patientMaster holds at this point.
            ihiSearchResponse.IhiStatus = (IhiStatus) patientMaster.IhiStatusId;
            ihiSearchResponse.IhiRecordStatus = (IhiRecordStatus) patientMaster.IhiRecordStatusId;
            ihiSearchResponse.IhiLastValidated = patientMaster.IhiLastValidated;

            ihiSearchResponse.FirstName = patientMaster.LegalName.GivenNames;
            ihiSearchResponse.LastName = patientMaster.LegalName.FamilyName;

            // The sex is looked up by RegisteredSexId in the cached list. When no entry matches,
            // SexCode and SexDescription stay unset.
            var sex = ListSingleton.Instance.AllSexes.FirstOrDefault(result => result.Id == patientMaster.RegisteredSexId);

            if (sex != null)
            {
                ihiSearchResponse.SexCode = sex.Code;
                ihiSearchResponse.SexDescription = sex.Description;
            }

            return ihiSearchResponse;
        }

        /// <summary>
        /// The search criteria are built from the patient, and the PCEHR existence check follows
        /// the CheckDoesPcehrExist setting. That setting must parse as a boolean, since bool.Parse
        /// throws otherwise. The IHI left in the criteria is copied to patientMaster whatever
        /// ByNumber returns.
        /// </summary>
        public void RevalidateIhi(PatientMaster patientMaster, Hospital hospital, UserDetails user)
        {
            //Have to make sure the values have been passed through to search properly
            var ihiSearchCriteria = SearchHelper.PopulateSearchDetails(patientMaster);

            string pcehrAirResponse;
            searchIHIResponse searchHealthIdentifierResponse;

            Search.ByNumber(hospital, patientMaster, ihiSearchCriteria, out pcehrAirResponse,
                            out searchHealthIdentifierResponse, user, bool.Parse(
                                ConfigurationManager.AppSettings[
                                    "CheckDoesPcehrExist"]));

            patientMaster.Ihi = ihiSearchCriteria.Ihi;
        }

        public ValidatedIhiResponse CheckReceivedValidatedIhi(ParticipatingConsumer consumer, string hpio, UserDetails user)
        {
            var patientAccess = new PatientAccess(user);

            List<PatientMaster> patientMasters;
            Hospital hospital;
            // The HPIO is checked before any patient search, and a failure is returned on its own.
            var hipsResponse = patientAccess.ValidateHpio(hpio);

            if (hipsResponse.Status != HipsResponseIndicator.Success)
            {
                return new ValidatedIhiResponse()
                {
                    HipsResponse = hipsResponse
                };
            }

            // The status of this search decides the outcome below whenever no candidate matches
            // the consumer.
            hipsResponse = patientAccess.FindLocalPatientsForReceivedMessage(hpio, consumer, out patientMasters);

            // With no candidates, the search status is returned with no IHI.
            if (patientMasters.Count == 0)
            {
                return new ValidatedIhiResponse()
                {
                    HipsResponse = hipsResponse
                };
            }

            // The 24-hour window applies only when the search succeeded and the configured days
            // are non-zero. For example, an Alert from the search or a setting of 0 gives 0 hours,
            // so each candidate's stored IHI is revalidated.
            var validityPeriodHours = 0;

            if (hipsResponse.Status == HipsResponseIndicator.Success &&
                GetIhiValidationPeriodDays() != 0)
            {
                validityPeriodHours = 24;
            }

            var patientIhiValidation = new PatientIhiValidation(validityPeriodHours);

            var responses = new List<ValidatedIhiResponse>();

            foreach (var patientMaster in patientMasters)
            {
                // Only the first hospital code is used to build the identifier. The record's own
                // date of birth is passed, so the date check in GetValidatedIhi passes: the
                // supplied date equals either stored date it is compared with.
                if (patientAccess.GetHospitalByPatientMasterIdAndHpio(patientMaster.Id.Value, hpio, out hospital, user))
                {
                    PatientMasterId patientMasterId = new PatientMasterId((int)patientMaster.Id, hospital.Codes[0].Code, hospital.Codes[0].CodeSystemCode, null);
                    responses.Add(patientIhiValidation.GetValidatedIhi(patientMasterId, patientMaster.DateOfBirth, user));
                }
                else
                {
                    // The placeholder has no ValidatedIhi, so it can never be picked by the filter
                    // below.
                    responses.Add(new ValidatedIhiResponse()
                    {
                        HipsResponse = new HipsResponse(HipsResponseIndicator.ValidationFailed, "A candidate patient record was found in another facility but cannot be validated for the receiving facility.")
                    });
                }
            }

            // A response qualifies only when it carries an IHI and IsReceivedPatientMatch accepts
            // its IHI, names, sex and date of birth against the consumer.
            var validResults = responses.Where(v => v.ValidatedIhi != null && patientAccess.IsReceivedPatientMatch(consumer, v.ValidatedIhi.Ihi,
                                                                      v.ValidatedIhi.FamilyName, v.ValidatedIhi.GivenName,
                                                                      v.ValidatedIhi.Sex, v.ValidatedIhi.DateOfBirth)).ToList();

            if (validResults.Any())
            {
                // Candidates keep the order of patientMasters, so the earliest matching record
                // wins.
                return validResults.First();
            }

            if (hipsResponse.Status == HipsResponseIndicator.Success)
            {
                // With no match after a successful search, the first candidate's response is
                // returned, which may itself be a failure.
                return responses.First();
            }

            if (hipsResponse.Status == HipsResponseIndicator.NationalIndoNotMatched)
            {
                return new ValidatedIhiResponse()
                {
                    HipsResponse = hipsResponse
                };
            }

            if (hipsResponse.Status == HipsResponseIndicator.Alert)
            {
                // Under Alert, any candidate whose validated IHI differs from the incoming one
                // turns the result into IhiValidationMismatch. Otherwise the Alert is returned.
                if (responses.Any(v => v.ValidatedIhi != null && v.ValidatedIhi.Ihi != consumer.Ihi))
                {
                    return new ValidatedIhiResponse()
                    {
                        HipsResponse = new HipsResponse(HipsResponseIndicator.IhiValidationMismatch, "The IHI retrieved from the HI Service does not match with the incoming IHI.")
                    };
                }

                return new ValidatedIhiResponse()
                {
                    HipsResponse = hipsResponse
                };
            }

            return new ValidatedIhiResponse()
            {
                HipsResponse = hipsResponse
            };
        }

        private ValidatedIhiResponse CombineResponses(List<ValidatedIhiResponse> responses)
        {
            var response = responses.First();

            foreach (var item in responses.Skip(1))
            {
                if (item.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    response.HipsResponse.ResponseCode += item.HipsResponse.ResponseCode;
                    response.HipsResponse.ResponseCodeDescription += item.HipsResponse.ResponseCodeDescription;
                    response.HipsResponse.ResponseCodeDetails += item.HipsResponse.ResponseCodeDetails;
                    response.HipsResponse.HipsErrorMessage += item.HipsResponse.HipsErrorMessage;
                }

                if (response.HipsResponse.Status == HipsResponseIndicator.Success)
                {
                    response.HipsResponse.Status = item.HipsResponse.Status;
                }
            }

            return response;
        }

        internal HipsResponse RevalidateMedicareDva(PatientMaster patientMaster, Hospital hospital, UserDetails user)
        {
            // The original IHI details are snapshotted before the search overwrites patientMaster.
            // When registered dates are disabled, the date of birth is stored in both date fields.
            var patientMasterIhiOriginal = new PatientMasterIhi();
            patientMasterIhiOriginal.PatientMasterId = patientMaster.PatientMasterId.Value;
            patientMasterIhiOriginal.Ihi = patientMaster.Ihi;
            patientMasterIhiOriginal.IhiStatusId = patientMaster.IhiStatusId;
            patientMasterIhiOriginal.IhiRecordStatusId = patientMaster.IhiRecordStatusId;
            patientMasterIhiOriginal.RegisteredFamilyName = patientMaster.RegisteredFamilyName;
            patientMasterIhiOriginal.RegisteredGivenName = patientMaster.RegisteredGivenName;
            patientMasterIhiOriginal.RegisteredSexId = patientMaster.RegisteredSexId;
            patientMasterIhiOriginal.MedicareNumber = patientMaster.MedicareNumber;
            patientMasterIhiOriginal.MedicareNumberSequence = patientMaster.MedicareIrn;
            patientMasterIhiOriginal.DvaNumber = patientMaster.DvaNumber;
            patientMasterIhiOriginal.DateOfBirth = patientMaster.DateOfBirth;
            patientMasterIhiOriginal.RegisteredDateOfBirth = Settings.Instance.RegisteredDateOfBirthEnabled ? patientMaster.RegisteredDateOfBirth : patientMaster.DateOfBirth;

            patientMasterIhiOriginal.HealthProviderOrganisationNetworkId =
                hospital.HealthProviderOrganisationNetworkId;

            //Clear out the local IHI
            patientMaster.Ihi = null;
            // patientMaster.Ihi is already null when PopulateSearchDetails reads it.
            var ihiSearchCriteria = SearchHelper.PopulateSearchDetails(patientMaster);
            string pcehrAirResponse;
            searchIHIResponse searchHealthIdentifierResponse;

            //Run the search and repopulate everything
            if (!Search.ByNumber(hospital, patientMaster, ihiSearchCriteria, out pcehrAirResponse,
                                out searchHealthIdentifierResponse, user,
                                bool.Parse(
                                    ConfigurationManager.AppSettings[
                                        "CheckDoesPcehrExist"]))
                || patientMasterIhiOriginal.Ihi != patientMaster.Ihi)
            {
                //The search failed or returned a different IHI - flag the original IHI and restore the original details
                patientMasterIhiOriginal.IhiStatusId = (int) IhiStatus.MedicareDvaChangeMismatch;
                // A failed search, or a result whose IHI differs from the snapshot, marks the
                // original IHI as MedicareDvaChangeMismatch. This includes an IHI left null when
                // the original had one.
                patientMasterIhiOriginal.DateLastValidated = DateTime.Now;

                var patientMasterIhiDl = new PatientMasterIhiDl(user);

                // A failed save returns DataErrorOccurred before patientMaster is restored,
                // leaving its IHI as the search left it.
                if (!patientMasterIhiDl.Update(patientMasterIhiOriginal))
                {
                    return new HipsResponse(HipsResponseIndicator.DataErrorOccurred, null);
                }

                // Only IHI, statuses, names and sex are copied back. Medicare, DVA and date fields
                // on patientMaster keep what the search left.
                patientMaster.Ihi = patientMasterIhiOriginal.Ihi;
                patientMaster.IhiStatusId = patientMasterIhiOriginal.IhiStatusId;
                patientMaster.IhiRecordStatusId = patientMasterIhiOriginal.IhiRecordStatusId;
                patientMaster.RegisteredFamilyName = patientMasterIhiOriginal.RegisteredFamilyName;
                patientMaster.RegisteredGivenName = patientMasterIhiOriginal.RegisteredGivenName;
                patientMaster.RegisteredSexId = patientMasterIhiOriginal.RegisteredSexId;

                return new HipsResponse(HipsResponseIndicator.Alert, null);
            }

            return new HipsResponse(HipsResponseIndicator.Success, null);
        }

        private static void PopulateResponse(ValidatedIhiResponse response,
                                             PatientIdentifierBase patientIdentifier,
                                             HospitalPatient hospitalPatient,
                                             PatientMaster patientMaster)
        {
            // MRN and state identifier are tagged with the caller's hospital code and code system,
            // not the hospital record's. Status and sex ids are cast directly to their enums.
            response.Mrn = new Mrn(hospitalPatient.Mrn, patientIdentifier.HospitalCode,
                                   patientIdentifier.HospitalCodeSystem);
            response.StatePatientId = new StatePatientId(patientMaster.StatePatientId, patientIdentifier.HospitalCode,
                                                         patientIdentifier.HospitalCodeSystem);
            response.ValidatedIhi = new ValidatedIhi(patientMaster.Ihi, (IhiStatus)patientMaster.IhiStatusId,
                                         (IhiRecordStatus)patientMaster.IhiRecordStatusId, patientMaster.IhiLastValidated.Value,
                                         patientMaster.RegisteredFamilyName, patientMaster.RegisteredGivenName,
                                         patientMaster.RegisteredDateOfBirth,
                                         (SexEnumerator)patientMaster.RegisteredSexId, patientIdentifier.HospitalCode,
                                         patientIdentifier.HospitalCodeSystem);
        }

        /// <summary>
        /// Compares two strings ignoring case, treating null and empty as equal.
        /// </summary>
        private bool CompareString(string value1, string value2)
        {
            //handle null/empty mismatch
            if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
            {
                return true;
            }

            if (string.IsNullOrEmpty(value1) && !string.IsNullOrEmpty(value2))
            {
                return false;
            }

            if (string.IsNullOrEmpty(value2) && !string.IsNullOrEmpty(value1))
            {
                return false;
            }

            if (value1.ToUpper() == value2.ToUpper())
            {
                return true;
            }
            return false;
        }

        private bool ValidateInputDetails(PatientMaster patientMaster,
                                          PatientIdentifierBase patientIdentifier,
                                          Hospital hospital, DateTime? inDateOfBirth)
        {
            // The alert text always reports the date of birth as the compared value, even when the
            // registered date also differs.
            var dateOfBirthMasterToCompare = patientMaster.DateOfBirth;

            if (inDateOfBirth != null)
            {
                // The result is false only when a date was supplied and matches neither the
                // registered date nor the date of birth. For example, a supplied 1990-05-05
                // against stored 1990-05-06 for both inserts an IHI lookup alert and returns
                // false.
                if (inDateOfBirth.Value.Date != patientMaster.RegisteredDateOfBirth.Date)
                {
                    if (inDateOfBirth.Value.Date != patientMaster.DateOfBirth.Date)
                    {
                        IhiLookupAlertBl.Insert(patientMaster.PatientMasterId.Value,
                                                string.Format(ConstantsResource.InvalidIhiRequest, patientIdentifier,
                                                              hospital, inDateOfBirth,
                                                              dateOfBirthMasterToCompare), null, null);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
