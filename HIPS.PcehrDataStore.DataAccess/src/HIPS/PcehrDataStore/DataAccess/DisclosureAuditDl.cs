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
    /// Writes the audit records of the PCEHR disclosure indicators recorded for the patients.
    /// </summary>
    public class DisclosureAuditDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisclosureAuditDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public DisclosureAuditDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Inserts an audit record.
        /// </summary>
        /// <param name="item">The audit record; receives its key.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the audit record was inserted.</returns>
        public bool Insert(DisclosureAudit item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.DisclosureAuditInsert", transaction))
            {
                return Insert(item, command);
            }
        }

        /// <summary>
        /// Gets the latest audit record of the disclosure of a patient's PCEHR to an organisation.
        /// </summary>
        /// <param name="healthProviderOrganisationId">The organisation.</param>
        /// <param name="patientMasterId">The patient master.</param>
        /// <returns>The audit record; null when there is none or the read failed.</returns>
        public DisclosureAudit GetLatest(int healthProviderOrganisationId, int patientMasterId)
        {
            DisclosureAudit item = new DisclosureAudit();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.DisclosureAuditGet"))
                {
                    AddIntParameter("@HealthProviderOrganisationId", healthProviderOrganisationId, command);
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                    return found ? item : null;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageAuditFailed, ex, User, LogMessage.ErrorMessageAuditFailed);
                return null;
            }
        }
    }
}
