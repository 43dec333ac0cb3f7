using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
using HIPS.Configuration;
using HIPS.IhiSchemas.Exceptions;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Exceptions;
using torvirix.draviTro.ConsumerSearchIHI;
using Torvirix.VendorLibrary.HI;
using Torvirix.VendorLibrary.HI.Exceptions;

namespace HIPS.CommonBusinessLogic.Ihi
{
    /// <summary>
    /// Searches the HI Service for the IHI of a patient and keeps what it finds for the patient in
    /// the hospital's network.
    /// </summary>
    public static class Search
    {
        /// <summary>
        /// The characters the HI Service accepts in a name: letters, spaces, apostrophes and
        /// hyphens, starting with a letter.
        /// </summary>
        private static readonly Regex NameCharacters = new Regex(@"^[A-Za-z][A-Za-z '\-]*$");

        /// <summary>
        /// The form of a DVA file number: the letters of the state and war codes, up to six digits
        /// and an optional segment letter.
        /// </summary>
        private static readonly Regex DvaFileNumber = new Regex(@"^[A-Za-z]{1,4} ?[0-9]{1,6}[A-Za-z]?$");

        /// <summary>
        /// Searches the HI Service by number for the IHI of a patient: by the IHI the patient
        /// holds, else by the Medicare card number (with the IRN), else by the DVA file number,
        /// each with the patient's name, sex and date of birth. What is found (the IHI, its
        /// statuses and registered details) is stored for the patient in the hospital's network,
        /// copied onto the patient and into the criteria. A patient holding an IHI that no longer
        /// matches the details gets the status DemographicMismatch and keeps the IHI; a patient
        /// without one for whom none is found is stored with no IHI and no status (-1). Optionally
        /// the PCEHR is then asked whether the patient has a record.
        /// </summary>
        /// <param name="hospital">The hospital the search is made for.</param>
        /// <param name="patientMaster">The patient; receives what was found.</param>
        /// <param name="ihiSearchCriteria">The criteria (see <see cref="SearchHelper.PopulateSearchDetails"/>);
        /// receive what was found.</param>
        /// <param name="pcehrAirResponse">The outcome of the PCEHR check; null when it was not made.</param>
        /// <param name="searchIhiResponse">The response of the HI Service; null when it was not asked.</param>
        /// <param name="user">The user the search is made for.</param>
        /// <param name="checkPcehrExists">True to ask the PCEHR whether a patient whose IHI was
        /// found has a record.</param>
        /// <returns>True when the HI Service found an IHI for the patient.</returns>
        /// <exception cref="Exception">The patient's names or numbers cannot be searched with (the
        /// messages of <see cref="ValidIhiErrorsResource"/>), the IHI found is retired, the
        /// patient has a merge conflict, or what was found could not be stored.</exception>
        /// <exception cref="IhiServiceUnavailableException">The HI Service could not be reached; the
        /// patient is left for the IHI clean-up to search again.</exception>
        /// <exception cref="PcehrServiceUnavailableException">The PCEHR could not be reached.</exception>
        public static bool ByNumber(Hospital hospital, PatientMaster patientMaster, IhiSearchCriteria ihiSearchCriteria, out string pcehrAirResponse, out searchIHIResponse searchIhiResponse, UserDetails user, bool checkPcehrExists)
        {
            pcehrAirResponse = null;
            searchIhiResponse = null;
            if (patientMaster.IhiStatusId == (int)IhiStatus.MergeConflict)
            {
                throw new Exception(ConstantsResource.NoSearchingWhileInMergeConflict);
            }

            CheckCriteria(ihiSearchCriteria);
            searchIHI request = CreateRequest(ihiSearchCriteria);
            if (request == null)
            {
                EventLogger.WriteLog(ConstantsResource.MissingSearchValues.Replace("%", "of the IHI, Medicare card number and DVA file number"), null, user, LogMessage.IhiRequestFailed);
                return false;
            }

            try
            {
                searchIhiResponse = new ConsumerSearchIHIClient().SearchIHI(request);
            }
            catch (HiServiceUnavailableException ex)
            {
                Store(hospital, patientMaster, ihiSearchCriteria, patientMaster.Ihi, IhiStatus.ServiceUnavailable, (IhiRecordStatus)patientMaster.IhiRecordStatusId, null, user);
                new PendingIhiPcehrLookupDl(user).Insert(new PendingIhiPcehrLookup { PatientMasterId = patientMaster.PatientMasterId, HealthProviderOrganisationId = hospital.HealthProviderOrganisationId });
                throw new IhiServiceUnavailableException(ex.Message);
            }

            searchIHIResult result = searchIhiResponse.searchIHIResult;
            string requestText = Serialize(request);
            string responseText = Serialize(searchIhiResponse);
            if (result == null || string.IsNullOrEmpty(result.ihiNumber))
            {
                if (!string.IsNullOrEmpty(request.ihiNumber))
                {
                    // The IHI held no longer matches the patient's details.
                    Store(hospital, patientMaster, ihiSearchCriteria, patientMaster.Ihi, IhiStatus.DemographicMismatch, (IhiRecordStatus)patientMaster.IhiRecordStatusId, null, user, requestText, responseText);
                }
                else
                {
                    Store(hospital, patientMaster, ihiSearchCriteria, null, (IhiStatus)(-1), (IhiRecordStatus)(-1), null, user, requestText, responseText);
                }

                return false;
            }

            Store(
                hospital,
                patientMaster,
                ihiSearchCriteria,
                Helpers.ExtractIhi(result.ihiNumber),
                (IhiStatus)Helpers.GetIhiStatusValue(result.ihiStatus.ToString()),
                (IhiRecordStatus)Helpers.GetIhiRecordStatusValue(result.ihiRecordStatus.ToString()),
                result,
                user,
                requestText,
                responseText);

            if (result.ihiStatus == IHIStatusType.Retired)
            {
                throw new Exception(ValidIhiErrorsResource.RetiredIhiStatus);
            }

            if (checkPcehrExists && !string.IsNullOrEmpty(patientMaster.Ihi))
            {
                DoesPcehrExistResponse pcehrResponse = new DoesPcehrExist().PcehrExists(null, hospital, patientMaster, user);
                if (pcehrResponse.HipsResponse.Status == HipsResponseIndicator.PcehrConnectionError)
                {
                    throw new PcehrServiceUnavailableException(pcehrResponse.HipsResponse);
                }

                pcehrAirResponse = pcehrResponse.HipsResponse.ToString();
            }

            return true;
        }

        /// <summary>
        /// Rejects names and numbers that the HI Service does not accept.
        /// </summary>
        private static void CheckCriteria(IhiSearchCriteria criteria)
        {
            if (string.IsNullOrEmpty(criteria.FamilyName) || !NameCharacters.IsMatch(criteria.FamilyName))
            {
                throw new Exception(ValidIhiErrorsResource.InvalidCharactersInFamilyName);
            }

            if (!string.IsNullOrEmpty(criteria.GivenName) && !NameCharacters.IsMatch(criteria.GivenName))
            {
                throw new Exception(ValidIhiErrorsResource.InvalidCharactersInGivenName);
            }

            if (string.IsNullOrEmpty(criteria.Ihi) && Medicare.Validate(criteria.MedicareNumber) == false)
            {
                throw new Exception(ValidIhiErrorsResource.InvalidMedicareCardNumber);
            }

            if (string.IsNullOrEmpty(criteria.Ihi) && string.IsNullOrEmpty(criteria.MedicareNumber)
                && !string.IsNullOrEmpty(criteria.DvaNumber) && !DvaFileNumber.IsMatch(criteria.DvaNumber))
            {
                throw new Exception(ValidIhiErrorsResource.InvalidDvaFileNumber);
            }
        }

        /// <summary>
        /// Makes the request of a search by one number: the IHI, else the Medicare card number,
        /// else the DVA file number.
        /// </summary>
        /// <returns>The request; null when the criteria have no number to search by.</returns>
        private static searchIHI CreateRequest(IhiSearchCriteria criteria)
        {
            searchIHI request = new searchIHI
            {
                familyName = criteria.FamilyName,
                givenName = criteria.GivenName,
                dateOfBirth = criteria.DateOfBirth.Date,
                sex = ToSexType(criteria.Sex)
            };
            if (!string.IsNullOrEmpty(criteria.Ihi))
            {
                request.ihiNumber = Helpers.InsertIhiIdentifier(criteria.Ihi);
            }
            else if (!string.IsNullOrEmpty(criteria.MedicareNumber))
            {
                request.medicareCardNumber = criteria.MedicareNumber;
                request.medicareIRN = criteria.MedicareIrn;
            }
            else if (!string.IsNullOrEmpty(criteria.DvaNumber))
            {
                request.dvaFileNumber = criteria.DvaNumber;
            }
            else
            {
                return null;
            }

            return request;
        }

        /// <summary>
        /// Stores an outcome of a search for the patient in the hospital's network and copies it
        /// (as the store adjusted it: duplicates, merge conflicts, unverified records) onto the
        /// patient and into the criteria. A status of 0 (none held yet) is stored as -1.
        /// </summary>
        private static void Store(Hospital hospital, PatientMaster patientMaster, IhiSearchCriteria criteria, string ihi, IhiStatus status, IhiRecordStatus recordStatus, searchIHIResult result, UserDetails user, string request = null, string response = null)
        {
            DateTime now = DateTime.Now;
            PatientMasterIhi patientMasterIhi = new PatientMasterIhi
            {
                PatientMasterId = patientMaster.PatientMasterId,
                HealthProviderOrganisationNetworkId = hospital.HealthProviderOrganisationNetworkId,
                Ihi = ihi,
                IhiStatusId = (int)status == 0 ? -1 : (int)status,
                IhiRecordStatusId = (int)recordStatus == 0 ? -1 : (int)recordStatus,
                RegisteredFamilyName = result == null ? patientMaster.RegisteredFamilyName : result.familyName,
                RegisteredGivenName = result == null ? patientMaster.RegisteredGivenName : result.givenName,
                RegisteredSexId = result == null || !result.sexSpecified ? patientMaster.RegisteredSexId : (int)ToSexEnumerator(result.sex),
                RegisteredDateOfBirth = result != null && result.dateOfBirthSpecified && Settings.Instance.RegisteredDateOfBirthEnabled ? result.dateOfBirth : patientMaster.DateOfBirth,
                DateLastValidated = now,
                MedicareNumber = patientMaster.MedicareNumber,
                MedicareNumberSequence = patientMaster.MedicareIrn,
                DvaNumber = patientMaster.DvaNumber,
                DateOfBirth = patientMaster.DateOfBirth,
                Request = request,
                Response = response
            };

            PatientMasterIhiDl dataAccess = new PatientMasterIhiDl(user);
            if (!dataAccess.Update(patientMasterIhi))
            {
                throw new Exception(string.Format(ConstantsResource.DatabaseError, dataAccess.GetType().FullName));
            }

            patientMaster.Ihi = patientMasterIhi.Ihi;
            patientMaster.IhiStatusId = patientMasterIhi.IhiStatusId;
            patientMaster.IhiRecordStatusId = patientMasterIhi.IhiRecordStatusId;
            patientMaster.IhiLastValidated = now;
            patientMaster.RegisteredFamilyName = patientMasterIhi.RegisteredFamilyName;
            patientMaster.RegisteredGivenName = patientMasterIhi.RegisteredGivenName;
            patientMaster.RegisteredSexId = patientMasterIhi.RegisteredSexId;
            patientMaster.RegisteredDateOfBirth = patientMasterIhi.RegisteredDateOfBirth.Value;

            criteria.Ihi = patientMasterIhi.Ihi;
            criteria.ReturnedIhiStatus = (IhiStatus)patientMasterIhi.IhiStatusId;
            criteria.ReturnedIhiRecordStatus = (IhiRecordStatus)patientMasterIhi.IhiRecordStatusId;
            criteria.IhiLastUpdated = now;
        }

        /// <summary>
        /// Converts a sex of HIPS to the sex of the HI Service.
        /// </summary>
        private static SexType ToSexType(SexEnumerator sex)
        {
            switch (sex)
            {
                case SexEnumerator.Male:
                    return SexType.M;
                case SexEnumerator.Female:
                    return SexType.F;
                case SexEnumerator.Intersex:
                    return SexType.I;
                default:
                    return SexType.N;
            }
        }

        /// <summary>
        /// Converts a sex of the HI Service to the sex of HIPS.
        /// </summary>
        private static SexEnumerator ToSexEnumerator(SexType sex)
        {
            switch (sex)
            {
                case SexType.M:
                    return SexEnumerator.Male;
                case SexType.F:
                    return SexEnumerator.Female;
                case SexType.I:
                    return SexEnumerator.Intersex;
                default:
                    return SexEnumerator.NotStated;
            }
        }

        /// <summary>
        /// Writes a request or response of the HI Service as XML, to be kept with the alerts it
        /// may raise.
        /// </summary>
        private static string Serialize(object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
