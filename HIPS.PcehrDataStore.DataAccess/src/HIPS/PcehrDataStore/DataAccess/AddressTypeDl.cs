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
    /// Reads the types of address.
    /// </summary>
    public class AddressTypeDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the types of address.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<AddressType> GetAll()
        {
            List<AddressType> result = new List<AddressType>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.AddressTypeGet"))
                {
                    result = GetPopulatedBusinessList<AddressType>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageAddressTypeGet, ex, User, LogMessage.ErrorMessageAddressTypeGet);
            }

            return result;
        }
    }
}
