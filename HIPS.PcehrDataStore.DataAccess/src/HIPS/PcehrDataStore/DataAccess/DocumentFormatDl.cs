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
    /// Reads the document formats, each with the code and description of its code system.
    /// </summary>
    public class DocumentFormatDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the document formats.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<DocumentFormat> GetAll()
        {
            List<DocumentFormat> result = new List<DocumentFormat>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.DocumentFormatGet"))
                {
                    result = GetPopulatedBusinessList<DocumentFormat>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageDocumentFormatGet, ex, User, LogMessage.ErrorMessageDocumentFormatGet);
            }

            return result;
        }
    }
}
