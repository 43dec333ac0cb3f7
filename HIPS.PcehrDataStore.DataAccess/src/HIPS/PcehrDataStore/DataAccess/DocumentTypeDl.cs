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
    /// Reads the document types.
    /// </summary>
    public class DocumentTypeDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the document types.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<DocumentType> GetAll()
        {
            List<DocumentType> result = new List<DocumentType>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.DocumentTypeGet"))
                {
                    result = GetPopulatedBusinessList<DocumentType>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageDocumentTypeGet, ex, User, LogMessage.ErrorMessageDocumentTypeGet);
            }

            return result;
        }
    }
}
