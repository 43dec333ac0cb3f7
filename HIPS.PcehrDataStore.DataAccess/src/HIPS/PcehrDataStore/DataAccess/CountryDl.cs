/*
 * Reads countries through the stored procedure hips.CountryGet, either one row by its id or a list
 * that may be limited by a modification time. Each read builds its command with the base class's
 * GetSqlCommand, maps the reader through the base class helpers, and closes the connection
 * afterwards. Errors are logged and swallowed, so callers receive an unfilled Country or an empty
 * list rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class CountryDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        public Country Get(int countryId)
        {
            // Returned even when the read fails; the result of PopulateBusinessObject is ignored,
            // so an empty object does not by itself show whether a row existed.
            Country country = new Country();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.CountryGet"))
                {
                    cmd.Parameters.Add(new SqlParameter("@CountryId", countryId));
                    PopulateBusinessObject(cmd.ExecuteReader(), country);
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the single-item log code and not rethrown, so the
                // unfilled country is returned.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageCountryGet,
                                     ex, 
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorCountryGet);
            }
            return country;
        }

        /// <summary>
        /// Gets a list of all the countries
        /// </summary>
        /// <returns></returns>
        public List<Country> GetAll()
        {
            // The parameterless overload sends no @DateModified value to the procedure.
            return GetAll(null);
        }

        /// <summary>
        /// Gets a list of all the countries
        /// </summary>
        /// <param name="lastUpdated">the datetime when the items were last updated in the cache</param>
        /// <returns></returns>
        public List<Country> GetAll(DateTime? lastUpdated)
        {
            List<Country> countries = new List<Country>();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.CountryGet"))
                {
                    // The nullable value is passed only when it has a value, so GetAll(null) and
                    // GetAll() make the same call.
                    if (lastUpdated != null)
                    {
                        cmd.Parameters.Add(new SqlParameter("@DateModified", lastUpdated));
                    }
                    countries = GetPopulatedBusinessList<Country>(cmd.ExecuteReader());
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // This logs under the GetAll code and falls through to return the list, which
                // stays empty when the failure came before mapping.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageCountryGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorCountryGetAll);
            }
            return countries;
        }
    }
}
