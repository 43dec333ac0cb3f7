using System;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Writes the audit records of the calls made to the PCEHR: which service was called for which
    /// patient and organisation, by whom, what it answered, and the SOAP messages exchanged.
    /// </summary>
    public class PcehrAuditDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrAuditDl"/> class.
        /// </summary>
        /// <param name="user">The user the calls were made for.</param>
        public PcehrAuditDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Inserts an audit record of one call.
        /// </summary>
        /// <param name="patientMasterId">The patient the call was about; null when none is known.</param>
        /// <param name="serviceName">The name of the operation called.</param>
        /// <param name="serviceMessage">The outcome of the call.</param>
        /// <param name="request">The SOAP request.</param>
        /// <param name="response">The SOAP response.</param>
        /// <param name="ihi">The IHI the call was made with.</param>
        /// <param name="hpio">The HPI-O of the organisation the call was made for.</param>
        /// <returns>True when the audit record was inserted.</returns>
        public bool Insert(int? patientMasterId, string serviceName, string serviceMessage, string request, string response, string ihi, string hpio)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrAuditInsert"))
                {
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    AddStringParameter("@ServiceName", serviceName, command);
                    AddStringParameter("@ServiceMessage", serviceMessage, command);
                    AddStringParameter("@Request", request, command);
                    AddStringParameter("@Response", response, command);
                    AddStringParameter("@Ihi", ihi, command);
                    AddStringParameter("@HpiO", hpio, command);
                    AddStringParameter("@UserName", User == null ? null : User.Name, command);
                    AddStringParameter("@UserCreated", User == null ? null : User.Login, command);
                    bool inserted = command.ExecuteNonQuery() > 0;
                    command.Connection.Close();
                    return inserted;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageAuditFailed, ex, User, LogMessage.Error);
                return false;
            }
        }
    }
}
