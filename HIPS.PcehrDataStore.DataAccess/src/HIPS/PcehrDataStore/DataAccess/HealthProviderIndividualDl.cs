using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Gets the local providers of a network, with the codes of their titles and suffixes.
        /// </summary>
        /// <param name="healthProviderOrganisationNetworkId">The network.</param>
        /// <returns>The providers; an empty list when there are none or the read failed.</returns>
        public List<HealthProviderIndividual> GetAll(int healthProviderOrganisationNetworkId)
        {
            List<HealthProviderIndividual> result = new List<HealthProviderIndividual>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HealthProviderIndividualGetAll"))
                {
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    result = GetPopulatedBusinessList<HealthProviderIndividual>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHealthCareProviderGet, ex, User, LogMessage.ErrorMessageHealthCareProviderGet);
            }

            return result;
        }

        /// <summary>
        /// Inserts a local provider; it receives its key.
        /// </summary>
        /// <param name="item">The provider.</param>
        /// <returns>True when the provider was inserted.</returns>
        public bool Insert(HealthProviderIndividual item)
        {
            using (SqlCommand command = GetSqlCommand("hips.HealthProviderIndividualInsert"))
            {
                return Insert(item, command);
            }
        }

        /// <summary>
        /// Updates a local provider.
        /// </summary>
        /// <param name="item">The provider.</param>
        /// <returns>True when the provider was updated.</returns>
        public bool Update(HealthProviderIndividual item)
        {
            using (SqlCommand command = GetSqlCommand("hips.HealthProviderIndividualUpdate"))
            {
                return Update(item, command);
            }
        }
    }
}
