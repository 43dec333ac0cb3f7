using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for what the health provider organisations know of the
    /// patients' PCEHRs (advertised and disclosed).
    /// </summary>
    public class HealthProviderOrganisationPatientDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthProviderOrganisationPatientDl"/>
        /// class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public HealthProviderOrganisationPatientDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets what the organisation with an HPI-O knows of a patient's PCEHR.
        /// </summary>
        /// <param name="hpio">The HPI-O of the organisation.</param>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="item">The stored row; when there is none, a new one that is neither
        /// advertised nor disclosed.</param>
        /// <returns>True when a row was found.</returns>
        public bool Get(string hpio, int patientMasterId, out HealthProviderOrganisationPatient item)
        {
            item = new HealthProviderOrganisationPatient();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderOrganisationPatientGet"))
                {
                    AddStringParameter("@Hpio", hpio, command);
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                    return found;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthProviderOrganisationPatientGet, ex, User, LogMessage.ErrorMessageHealthProviderOrganisationPatientGet);
                return false;
            }
        }

        /// <summary>
        /// Gets the rows changed since a time.
        /// </summary>
        /// <param name="since">The time.</param>
        /// <returns>The rows; an empty list when there are none or the read failed.</returns>
        public List<HealthProviderOrganisationPatient> GetAll(DateTime since)
        {
            List<HealthProviderOrganisationPatient> result = new List<HealthProviderOrganisationPatient>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderOrganisationPatientGet"))
                {
                    AddDateParameter("@DateModified", since, command);
                    result = GetPopulatedBusinessList<HealthProviderOrganisationPatient>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthProviderOrganisationPatientGetAll, ex, User, LogMessage.ErrorMessageHealthProviderOrganisationPatientGetAll);
            }

            return result;
        }

        /// <summary>
        /// Inserts a row.
        /// </summary>
        /// <param name="item">The row.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the row was inserted.</returns>
        public bool Insert(HealthProviderOrganisationPatient item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.HealthProviderOrganisationPatientInsert", transaction))
            {
                return Insert(item, command);
            }
        }

        /// <summary>
        /// Updates a row.
        /// </summary>
        /// <param name="item">The row.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the row was updated.</returns>
        public bool Update(HealthProviderOrganisationPatient item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.HealthProviderOrganisationPatientUpdate", transaction))
            {
                return Update(item, command);
            }
        }
    }
}
