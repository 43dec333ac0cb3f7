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
    /// Handles the database interaction for the health provider individuals (local providers).
    /// </summary>
    public class HealthProviderIndividualDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthProviderIndividualDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public HealthProviderIndividualDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets a health provider individual of the network of a hospital.
        /// </summary>
        /// <param name="healthProviderIndividualId">The health provider individual.</param>
        /// <param name="hospitalId">The hospital, whose network the provider must belong to.</param>
        /// <param name="item">Receives the provider when found; left as it was otherwise.</param>
        /// <returns>True when the provider was found.</returns>
        public bool Get(int healthProviderIndividualId, int hospitalId, ref HealthProviderIndividual item)
        {
            var provider = new HealthProviderIndividual();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderIndividualGet"))
                {
                    AddIntParameter("@HealthProviderIndividualId", healthProviderIndividualId, command);
                    AddIntParameter("@HospitalId", hospitalId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), provider);
                    command.Connection.Close();
                    if (found)
                    {
                        item = provider;
                    }

                    return found;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthCareProviderGet, ex, User, LogMessage.ErrorMessageHealthCareProviderGet);
                return false;
            }
        }
    }
}
