using System;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Finds the health provider individuals by HPI-I.
    /// </summary>
    public class HealthProviderIndividualHpiiDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthProviderIndividualHpiiDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public HealthProviderIndividualHpiiDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the health provider individual of a network that holds an HPI-I.
        /// </summary>
        /// <param name="hpii">The HPI-I.</param>
        /// <param name="healthProviderOrganisationNetworkId">The network.</param>
        /// <returns>The provider's HPI-I row; null when no provider of the network holds the
        /// HPI-I or the read failed.</returns>
        public HealthProviderIndividualHpii Get(string hpii, int healthProviderOrganisationNetworkId)
        {
            HealthProviderIndividualHpii item = new HealthProviderIndividualHpii();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderIndividualHpiiGet"))
                {
                    AddStringParameter("@Hpii", hpii, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                    return found ? item : null;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthProviderIndividualHpiiGet, ex, User, LogMessage.ErrorMessageHealthProviderIndividualHpiiGet);
                return null;
            }
        }
    }
}
