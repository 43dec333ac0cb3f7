using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class HL7MessageLogDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="user">the user object</param>
        public HL7MessageLogDl(UserDetails user) : base(user) { }

        /// <summary>
        /// Gets the HL7MessageLog with the specified Id from the database.
        /// </summary>
        /// <param name="hl7MessageLogId">The Id of the HL7MessageLog to retrieve</param>
        /// <returns>The HL7MessageLog with the specified Id</returns>
        public HL7MessageLog Get(int hl7MessageLogId)
        {
            var message = new HL7MessageLog();
            try
            {
                // The procedure name is bracket-quoted; SQL Server reads it the same as
                // hips.HL7MessageLogGet.
                using (var cmd = GetSqlCommand("[hips].[HL7MessageLogGet]"))
                {
                    cmd.Parameters.Add(new SqlParameter("@HL7MessageLogId", hl7MessageLogId));

                    // An unknown id returns an empty HL7MessageLog, not null.
                    PopulateBusinessObject(cmd.ExecuteReader(), message);
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorHL7MessageLogGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorHL7MessageLogGet);
            }
            return message;
        }

        /// <summary>
        /// Deletes an object from the database
        /// </summary>
        /// <param name="item">the object to be deleted</param>
        /// <param name="transaction">if this is called in a transaction, this will be the current transaction</param>
        /// <returns></returns>
        public bool Delete(HL7MessageLog item, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = GetSqlCommand("[hips].[HL7MessageLogDelete]", transaction))
            {
                return Delete(item, cmd);
            }
        }

        public bool Get(string sendingApplication, string sendingFacility, string messageControlId,
                   DateTime? timeOfMessage, out HL7MessageLog message)
        {
            // Always assigned, even on failure, as C# requires for out parameters.
            message = new HL7MessageLog();
            try
            {
                using (var cmd = GetSqlCommand("[hips].[HL7MessageLogGet]"))
                {
                    cmd.Parameters.Add(new SqlParameter("@SendingApplication", sendingApplication));
                    cmd.Parameters.Add(new SqlParameter("@SendingFacility", sendingFacility));
                    cmd.Parameters.Add(new SqlParameter("@MessageControlId", messageControlId));
                    // If timeOfMessage is null, the SqlParameter gets a null value. ADO.NET then
                    // sends no value, and the procedure's default applies.
                    cmd.Parameters.Add(new SqlParameter("@MessageTime", timeOfMessage));

                    PopulateBusinessObject(cmd.ExecuteReader(), message);
                    cmd.Connection.Close();
                    // True means the query ran without error, not that a message was found. Check
                    // the populated fields to tell the two apart.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorHL7MessageLogGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorHL7MessageLogGetWithDetails);
            }

            // Reached only after an exception has been logged.
            return false;
        }

        /// <summary>
        /// Retrieves all messages that were received earlier than given message defined by the HospitalPatientIdentifier, HospitalId and MessageDateTime
        /// </summary>
        /// <param name="hospitalPatientIdentifier"></param>
        /// <param name="hospitalId"></param>
        /// <param name="messageDateTime"></param>
        /// <param name="useHL7MessageDateTime">if true it should be the message date time from HL7 message, else it should us the HIPS Message received date time</param>
        /// <returns></returns>
        public List<HL7MessageLog> GetEarlierPendingForPatient(string hospitalPatientIdentifier, 
            int hospitalId, DateTime messageDateTime, 
            bool? useHL7MessageDateTime)
        {
            List<HL7MessageLog> logs = new List<HL7MessageLog>();
            try
            {
                using (var cmd = GetSqlCommand("[hips].[HL7MessageLogGetPendingForPatient]"))
                {
                    cmd.Parameters.Add(new SqlParameter("@HospitalPatientIdentifier", hospitalPatientIdentifier));
                    cmd.Parameters.Add(new SqlParameter("@HospitalId", hospitalId));
                    cmd.Parameters.Add(new SqlParameter("@MessageDateTime", messageDateTime));
                    // A null flag is sent as false, so the comparison uses the HIPS received time
                    // unless the HL7 time is asked for explicitly.
                    cmd.Parameters.Add(new SqlParameter("@UseHL7MessageDateTime", useHL7MessageDateTime.HasValue ? useHL7MessageDateTime.Value : false));

                    logs = GetPopulatedBusinessList<HL7MessageLog>(cmd.ExecuteReader());
                    cmd.Connection.Close();
                }

                // The logs are returned from inside the try block; on error, the empty list below
                // is returned instead.
                return logs;
            }
            catch (Exception ex)
            {
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorHL7MessageLogGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorHL7MessageLogGetWithDetails);
            }

            return logs;
        }

        /// <summary>
        /// Inserts a new HL7MessageLog into the database.
        /// </summary>
        /// <param name="item">The HL7MessageLog to insert.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction</param>
        /// <returns>A boolean value indicating whether or not the update was successful.</returns>
        public bool Insert(HL7MessageLog item, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = GetSqlCommand("[hips].[HL7MessageLogInsert]", transaction))
            {
                return Insert(item, cmd);
            }
        }

        /// <summary>
        /// Updates an HL7MessageLog in the database. Only the ProcessingStatus and PatientMasterId can be updated.  This constraint is enforced in the [hips].[HL7MessageLogUpdate] stored procedure.
        /// </summary>
        /// <param name="item">The HL7MessageLog to update</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction</param>
        /// <returns>A boolean value indicating whether or not the update was successful.</returns>
        public bool Update(HL7MessageLog item, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = GetSqlCommand("[hips].[HL7MessageLogUpdate]", transaction))
            {
                return Update(item, cmd);
            }
        }
    }
}
