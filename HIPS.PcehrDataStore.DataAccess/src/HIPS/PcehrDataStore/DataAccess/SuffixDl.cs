using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Reads the suffixes of names.
    /// </summary>
    public class SuffixDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the suffixes of names.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<Suffix> GetAll()
        {
            List<Suffix> result = new List<Suffix>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.SuffixGet"))
                {
                    result = GetPopulatedBusinessList<Suffix>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageSuffixGet, ex, User, LogMessage.ErrorMessageSuffixGet);
            }

            return result;
        }
    }
}
