using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Reads the postal delivery type codes of a code system.
    /// </summary>
    public class PostalDeliveryTypeCodeDl : BaseDl
    {
        /// <summary>
        /// Gets the postal delivery type codes of a code system, each with its Code and
        /// Description.
        /// </summary>
        /// <typeparam name="T">The type of the rows.</typeparam>
        /// <param name="codeSystemCode">The code of the code system.</param>
        /// <returns>The codes; an empty list when there are none or the read failed.</returns>
        public List<T> GetAll<T>(string codeSystemCode) where T : new()
        {
            List<T> result = new List<T>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PostalDeliveryTypeCodeGet"))
                {
                    AddStringParameter("@CodeSystemCode", codeSystemCode, command);
                    result = GetPopulatedBusinessList<T>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePostalDeliveryTypeCodeGet, ex, User, LogMessage.ErrorMessagePostalDeliveryTypeCodeGet);
            }

            return result;
        }
    }
}
