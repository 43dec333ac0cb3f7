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
    /// Reads the health provider organisations (HPI-Os) with their networks, certificates and authorised employees.
    /// </summary>
    public class HealthProviderOrganisationDl : BaseDl
    {
        /// <summary>
        /// Gets every one of the health provider organisations.
        /// </summary>
        /// <returns>The list; an empty list when there are none or the read failed.</returns>
        public List<HealthProviderOrganisation> GetAll()
        {
            List<HealthProviderOrganisation> result = new List<HealthProviderOrganisation>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderOrganisationGet"))
                {
                    result = GetPopulatedBusinessList<HealthProviderOrganisation>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthProviderOrganisationGetAll, ex, User, LogMessage.ErrorMessageHealthProviderOrganisationGetAll);
            }

            return result;
        }
    }
}
