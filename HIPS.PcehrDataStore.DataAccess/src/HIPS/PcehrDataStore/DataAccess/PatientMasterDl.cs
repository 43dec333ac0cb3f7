using System;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the patient masters, with their names, addresses and
    /// contacts and, when read, their IHI in a health provider organisation network.
    /// </summary>
    public class PatientMasterDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public PatientMasterDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets a patient master with its IHI in a network and its names, addresses and contacts.
        /// </summary>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network whose IHI is read.</param>
        /// <param name="patientMaster">The patient master; a new, unsaved one when none was found.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>Success when found, PatientNotFound when there is no such patient master, and
        /// Fail when the read failed.</returns>
        public HipsResponse Get(int patientMasterId, int healthProviderOrganisationNetworkId, out PatientMaster patientMaster, SqlTransaction transaction = null)
        {
            patientMaster = new PatientMaster();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientMasterGet", transaction))
                {
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    return Read(command, patientMaster, transaction);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterGetById, ex, User, LogMessage.ErrorMessagePatientMasterGetById);
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessagePatientMasterGetById);
            }
        }

        /// <summary>
        /// Gets the patient master with a state patient identifier in a network (state patient
        /// identifiers are unique only within a network), with its IHI in that network and its
        /// names, addresses and contacts.
        /// </summary>
        /// <param name="statePatientId">The state patient identifier.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network.</param>
        /// <param name="patientMaster">The patient master; a new, unsaved one when none was found.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>Success when found, PatientNotFound when there is no such patient master, and
        /// Fail when the read failed.</returns>
        public HipsResponse GetByStatePatientId(string statePatientId, int healthProviderOrganisationNetworkId, out PatientMaster patientMaster, SqlTransaction transaction = null)
        {
            patientMaster = new PatientMaster();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientMasterGet", transaction))
                {
                    AddStringParameter("@StatePatientId", statePatientId, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    return Read(command, patientMaster, transaction);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterGetByStatePatientId, ex, User, LogMessage.ErrorMessagePatientMasterGetByStatePatientId);
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessagePatientMasterGetByStatePatientId);
            }
        }

        /// <summary>
        /// Inserts a patient master with its names, addresses and contacts.
        /// </summary>
        /// <param name="item">The patient master; receives its key.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the patient master and its details were inserted.</returns>
        public bool Insert(PatientMaster item, SqlTransaction transaction)
        {
            using (SqlCommand command = GetSqlCommand("hips.PatientMasterInsert", transaction))
            {
                if (!Insert(item, command))
                {
                    return false;
                }
            }

            return SaveDetails(item, transaction);
        }

        /// <summary>
        /// Updates a patient master with its names, addresses and contacts.
        /// </summary>
        /// <param name="item">The patient master.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the patient master and its details were updated.</returns>
        public bool Update(PatientMaster item, SqlTransaction transaction)
        {
            using (SqlCommand command = GetSqlCommand("hips.PatientMasterUpdate", transaction))
            {
                if (!Update(item, command))
                {
                    return false;
                }
            }

            return SaveDetails(item, transaction);
        }

        /// <summary>
        /// Merges one patient master into another: the hospital patients (with their episodes) of
        /// the one merged from move to the one merged into.
        /// </summary>
        /// <param name="fromPatientMaster">The patient master merged from.</param>
        /// <param name="toPatientMaster">The patient master merged into.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network the merge happens in.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the patient masters were merged.</returns>
        public bool Merge(PatientMaster fromPatientMaster, PatientMaster toPatientMaster, int healthProviderOrganisationNetworkId, SqlTransaction transaction)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientMasterMerge", transaction))
                {
                    AddIntParameter("@FromPatientMasterId", fromPatientMaster.PatientMasterId, command);
                    AddIntParameter("@ToPatientMasterId", toPatientMaster.PatientMasterId, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    command.ExecuteNonQuery();
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterMerge, ex, User, LogMessage.ErrorMessagePatientMasterMerge);
                return false;
            }
        }

        /// <summary>
        /// Reads the patient master the command selects and then its names, addresses and contacts.
        /// </summary>
        private HipsResponse Read(SqlCommand command, PatientMaster patientMaster, SqlTransaction transaction)
        {
            bool found = PopulateBusinessObject(command.ExecuteReader(), patientMaster);
            if (transaction == null)
            {
                command.Connection.Close();
            }

            if (!found)
            {
                return new HipsResponse(HipsResponseIndicator.PatientNotFound, ConstantsResource.NoRowsReturned);
            }

            int patientMasterId = patientMaster.PatientMasterId.Value;
            patientMaster.Names = new PatientMasterNameDl { User = User }.GetAllByPatient(patientMasterId, transaction);
            patientMaster.Addresses = new AddressDl { User = User }.GetAllByPatient(patientMasterId, transaction);
            patientMaster.Contacts = new ContactDl { User = User }.GetAllByPatient(patientMasterId, transaction);
            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Stores the names, addresses and contacts of a patient master as they now stand.
        /// </summary>
        private bool SaveDetails(PatientMaster item, SqlTransaction transaction)
        {
            int patientMasterId = item.PatientMasterId.Value;
            return new PatientMasterNameDl { User = User }.Update(item.Names, patientMasterId, transaction)
                && new AddressDl { User = User }.Update(item.Addresses, patientMasterId, transaction)
                && new ContactDl { User = User }.Update(item.Contacts, patientMasterId, transaction);
        }

        /// <summary>
        /// Gets the patient master that holds an IHI in a network.
        /// </summary>
        /// <param name="ihi">The IHI.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network.</param>
        /// <param name="patientMaster">The patient master; a new, unsaved one when none was found.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>Success when found, PatientNotFound when there is no such patient, and Fail when
        /// the read failed.</returns>
        public HipsResponse GetByIhi(string ihi, int healthProviderOrganisationNetworkId, out PatientMaster patientMaster, SqlTransaction transaction = null)
        {
            patientMaster = new PatientMaster();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientMasterGetByIhi", transaction))
                {
                    AddStringParameter("@Ihi", ihi, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    return Read(command, patientMaster, transaction);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterGetByIhi, ex, User, LogMessage.ErrorMessagePatientMasterGetByIhi);
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessagePatientMasterGetByIhi);
            }
        }

        /// <summary>
        /// Gets the patient master of a network with a name, date of birth and sex, and the Medicare
        /// card number (with IRN) or DVA file number given.
        /// </summary>
        /// <param name="familyName">The family name.</param>
        /// <param name="givenNames">The given names.</param>
        /// <param name="dateOfBirth">The date of birth.</param>
        /// <param name="sexId">The sex.</param>
        /// <param name="medicareNumber">The Medicare card number, or null.</param>
        /// <param name="medicareIrn">The Medicare IRN, or null.</param>
        /// <param name="dvaNumber">The DVA file number, or null.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network.</param>
        /// <param name="patientMaster">The patient master; a new, unsaved one when none was found.</param>
        /// <returns>Success when found, PatientNotFound when there is no such patient, and Fail when
        /// the read failed.</returns>
        public HipsResponse GetByDemographics(string familyName, string givenNames, DateTime dateOfBirth, int sexId, string medicareNumber, string medicareIrn, string dvaNumber, int healthProviderOrganisationNetworkId, out PatientMaster patientMaster)
        {
            patientMaster = new PatientMaster();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientMasterGetByDemographics"))
                {
                    AddStringParameter("@FamilyName", familyName, command);
                    AddStringParameter("@GivenNames", givenNames, command);
                    AddDateParameter("@DateOfBirth", dateOfBirth, command);
                    AddIntParameter("@CurrentSexId", sexId, command);
                    AddStringParameter("@MedicareNumber", medicareNumber, command);
                    AddStringParameter("@MedicareIrn", medicareIrn, command);
                    AddStringParameter("@DvaNumber", dvaNumber, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    return Read(command, patientMaster, null);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterGetByDemographics, ex, User, LogMessage.ErrorMessagePatientMasterGetByDemographics);
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessagePatientMasterGetByDemographics);
            }
        }
    }
}
