/*
 * Registers a patient for the PCEHR by searching the identifier service with the patient's
 * details. It writes the found IHI, its statuses and the update time onto the PatientMaster, or
 * clears them when the search fails, and returns the IHI taken from the search criteria.
 */
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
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
using System.Configuration;

namespace HIPS.CommonBusinessLogic.Ihi
{
    public class PatientRegistration
    {
        /// <summary>
        /// Register a patient that is being registered in the PCEHR system
        /// </summary>
        public string RegisterPatient(PatientMaster patientMaster, Hospital hospital, UserDetails user, bool doCheckPcehrExists = true)
        {
            //Populate user details based on the hospital the activity is being undertaken at
            if (!User.PopulateAndValidateUser(hospital, user))
            {
                // Failed user validation throws a plain Exception. The hospital-based
                // GetValidatedIhi does not catch it, so the identifier-based overload reports it
                // as GeneralError.
                throw new Exception(ConstantsResource.InvalidUserDetails);
            }

            var ihiSearchCriteria = SearchHelper.PopulateSearchDetails(patientMaster);

            string pcehrAirResponse;
            searchIHIResponse searchHealthIdentifierResponse;

            //Run the search and repopulate everything
            if (Search.ByNumber(hospital, patientMaster, ihiSearchCriteria, out pcehrAirResponse, out searchHealthIdentifierResponse, user, bool.Parse(
                                ConfigurationManager.AppSettings[
                                    "CheckDoesPcehrExist"]) & doCheckPcehrExists))
            {
                patientMaster.Ihi = ihiSearchCriteria.Ihi;
                patientMaster.IhiStatusId = (int) ihiSearchCriteria.ReturnedIhiStatus;
                patientMaster.IhiRecordStatusId = (int) ihiSearchCriteria.ReturnedIhiRecordStatus;
                patientMaster.IhiLastValidated = ihiSearchCriteria.IhiLastUpdated;
            }
            else
            {
                // IhiLastValidated is left unchanged on failure, while IHI and statuses are reset
                // to null and -1.
                patientMaster.Ihi = null;
                patientMaster.IhiStatusId = -1;
                patientMaster.IhiRecordStatusId = -1;
            }

            return ihiSearchCriteria.Ihi;
        }
    }
}
