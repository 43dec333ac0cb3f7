/*
 * Reads and writes hospital health provider individuals through stored procedures. Both Get
 * overloads use hips.HospitalHealthProviderIndividualGet, differing only in whether a string
 * identifier or a numeric provider id is sent alongside @HospitalId. GetAll uses a separate
 * procedure filtered by a hospital code system, while Insert and Update hand their commands to
 * base class write helpers. User is set in the constructor and passed to every error log entry;
 * read errors are swallowed, so callers see null, an unfilled object or an empty list rather than
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class HospitalHealthProviderIndividualDl : Common.PcehrDataStore.DataAccess.BaseDl
	{
        // constructor
        public HospitalHealthProviderIndividualDl(UserDetails user)
        {
            // User is assigned here and read by each logging call below.
            User = user;
        }

        /// <summary>
        /// Gets the Hospital Health Provider Individual associated with the hospital and identifier supplied.
        /// </summary>
        /// <param name="hospitalId"></param>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public HospitalHealthProviderIndividual Get(int hospitalId, string identifier)
        {
            // There are three outcomes: a filled object when PopulateBusinessObject returns true,
            // null when it returns false, and this unfilled object when an exception is caught
            // first.
            HospitalHealthProviderIndividual providerIndividual = new HospitalHealthProviderIndividual();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.HospitalHealthProviderIndividualGet"))
                {
                    cmd.Parameters.Add(new SqlParameter("@HospitalId", hospitalId));
                    cmd.Parameters.Add(new SqlParameter("@Identifier", identifier));
                    // A false result from the population step turns the return value into null,
                    // which lets callers test for a missing record.
                    if (!PopulateBusinessObject(cmd.ExecuteReader(), providerIndividual))
                    {
                        providerIndividual = null;
                    }
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The message resource is formatted with the hospital id and identifier, so the
                // log entry names the lookup that failed.
                string msg = string.Format(ConstantsResource.ErrorMessageHospitalHealthProviderIndividualGet,
                                           hospitalId, identifier);
                Common.DataStore.DataAccess.EventLogger.WriteLog(msg,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorMessageHospitalHealthProviderIndividualGet);

            }
            return providerIndividual;
        }

        /// <summary>
        /// Gets the Hospital Health Provider Individual associated with the hospital identifier supplied.
        /// </summary>
        /// <param name="hospitalId"></param>
        /// <param name="healthProviderIndividualId"></param>
        /// <returns></returns>
        public HospitalHealthProviderIndividual Get(int hospitalId, int healthProviderIndividualId)
        {
            HospitalHealthProviderIndividual providerIndividual = new HospitalHealthProviderIndividual();
            try
            {
                // Same procedure as the identifier overload, but the lookup key is sent as
                // @HealthProviderIndividualId instead of @Identifier.
                using (SqlCommand cmd = GetSqlCommand("hips.HospitalHealthProviderIndividualGet"))
                {
                    cmd.Parameters.Add(new SqlParameter("@HospitalId", hospitalId));
                    cmd.Parameters.Add(new SqlParameter("@HealthProviderIndividualId", healthProviderIndividualId));
                    // As in the other overload, false from the population step yields null, while
                    // an exception leaves the unfilled object to be returned.
                    if (!PopulateBusinessObject(cmd.ExecuteReader(), providerIndividual))
                    {
                        providerIndividual = null;
                    }
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Here the second format argument is the numeric provider id rather than a string
                // identifier.
                string msg = string.Format(ConstantsResource.ErrorMessageHospitalHealthProviderIndividualGet,
                                           hospitalId, healthProviderIndividualId);
                Common.DataStore.DataAccess.EventLogger.WriteLog(msg,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorMessageHospitalHealthProviderIndividualGet);

            }
            return providerIndividual;
        }

        /// <summary>
        /// Gets all Hospital Health Provider Individuals with identifiers of the hospital code system provided.
        /// </summary>
        /// <param name="hospitalCodeSystem"></param>
        /// <returns></returns>
        public List<HospitalHealthProviderIndividual> GetAll(string hospitalCodeSystem)
        {
            // Stays empty when the query throws, so an empty result can mean either no matches or
            // a logged failure.
            List<HospitalHealthProviderIndividual> providerIndividuals = new List<HospitalHealthProviderIndividual>();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.HospitalHealthProviderIndividualGetAll"))
                {
                    cmd.Parameters.Add(new SqlParameter("@HospitalCodeSystem", hospitalCodeSystem));
                    providerIndividuals = GetPopulatedBusinessList<HospitalHealthProviderIndividual>(cmd.ExecuteReader());
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // This reuses the single-item log code with the GetAll message text, and the error
                // is not rethrown.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageHospitalHealthProviderIndividualGetAll,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorMessageHospitalHealthProviderIndividualGet);

            }
            return providerIndividuals;
        }

        /// <summary>
        /// Inserts a new Hospital Health Provider Individual
        /// </summary>
        /// <param name="hospitalHealthProviderIndividual"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public bool Insert(HospitalHealthProviderIndividual hospitalHealthProviderIndividual, SqlTransaction transaction = null)
        {
            // When a transaction is given, the command is built with it, so the insert joins the
            // caller's unit of work; otherwise it runs by itself.
            using (SqlCommand cmd = GetSqlCommand("hips.HospitalHealthProviderIndividualInsert", transaction))
            {
                return Insert(hospitalHealthProviderIndividual, cmd);
            }
        }

        /// <summary>
        /// Updates an existing Hospital Health Provider Individual
        /// </summary>
        /// <param name="hospitalHealthProviderIndividual"></param>
        /// <returns></returns>
        public bool Update(HospitalHealthProviderIndividual hospitalHealthProviderIndividual)
        {
            // Unlike Insert, this takes no transaction, so the command is always built without
            // one.
            using (SqlCommand cmd = GetSqlCommand("hips.HospitalHealthProviderIndividualUpdate"))
            {
                return Insert(hospitalHealthProviderIndividual, cmd);
            }
        }
    }
}
