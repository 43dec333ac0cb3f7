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
    /// Reads the titles of names.
    /// </summary>
    public class TitleDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the titles of names.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<Title> GetAll()
        {
            List<Title> result = new List<Title>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.TitleGet"))
                {
                    result = GetPopulatedBusinessList<Title>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageTitleGet, ex, User, LogMessage.ErrorMessageTitleGet);
            }

            return result;
        }
    }
}
