/*
 * Reads code systems through the stored procedure hips.CodeSystemGet, either one row by its id or
 * a list that may be limited by a modification time. Each read builds the command with the base
 * class's GetSqlCommand, maps the reader into CodeSystem objects through the base class helpers,
 * and then closes the command's connection. Failures are written to the event log and not
 * rethrown, so callers receive an unfilled CodeSystem or an empty list instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class CodeSystemDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        public CodeSystem Get(int codeSystemId)
        {
            // Created before the query so a CodeSystem is still returned when the read throws; the
            // bool from PopulateBusinessObject is not checked, so the object comes back whether or
            // not it was filled.
            CodeSystem codeSystem = new CodeSystem();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.CodeSystemGet"))
                {
                    cmd.Parameters.Add(new SqlParameter("@CodeSystemId", codeSystemId));
                    PopulateBusinessObject(cmd.ExecuteReader(), codeSystem);
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the current User and the single-item log code, then
                // swallowed, and control falls through to return the unfilled object.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageCodeSystemGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorCodeSystemGet);
            }
            return codeSystem;
        }

        /// <summary>
        /// Gets a list of all the code systems
        /// </summary>
        /// <returns></returns>
        public List<CodeSystem> GetAll()
        {
            // Passing null means no @DateModified parameter is added, so the procedure runs with
            // no filter arguments at all.
            return GetAll(null);
        }

        /// <summary>
        /// Gets a list of all the code systems
        /// </summary>
        /// <param name="lastUpdated">the datetime when the items were last updated in the cache</param>
        /// <returns></returns>
        public List<CodeSystem> GetAll(DateTime? lastUpdated)
        {
            List<CodeSystem> codeSystems = new List<CodeSystem>();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.CodeSystemGet"))
                {
                    // Only a supplied time becomes @DateModified; GetAll(someTime) sends that
                    // value, while GetAll() sends nothing.
                    if (lastUpdated != null)
                    {
                        cmd.Parameters.Add(new SqlParameter("@DateModified", (DateTime)lastUpdated));
                    }
                    codeSystems = GetPopulatedBusinessList<CodeSystem>(cmd.ExecuteReader());
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // This uses the same message text as Get but the GetAll log code, and the list is
                // returned as it stood: empty unless the reader had already been mapped.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageCodeSystemGet,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorCodeSystemGetAll);
            }
            return codeSystems;
        }
    }
}
