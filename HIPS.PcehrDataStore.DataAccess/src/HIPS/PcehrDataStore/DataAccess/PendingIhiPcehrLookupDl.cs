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
    /// Handles the database interaction for the IHI and PCEHR lookups that wait for the IHI
    /// clean-up.
    /// </summary>
    public class PendingIhiPcehrLookupDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PendingIhiPcehrLookupDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public PendingIhiPcehrLookupDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets every pending lookup.
        /// </summary>
        /// <returns>The pending lookups; an empty list when there are none or the read failed.</returns>
        public List<PendingIhiPcehrLookup> GetAll()
        {
            List<PendingIhiPcehrLookup> result = new List<PendingIhiPcehrLookup>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PendingIhiPcehrLookupGet"))
                {
                    result = GetPopulatedBusinessList<PendingIhiPcehrLookup>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePendingIhiPcehrLookupGetAll, ex, User, LogMessage.ErrorMessagePendingIhiPcehrLookupGetAll);
            }

            return result;
        }

        /// <summary>
        /// Deletes a pending lookup once it has been dealt with.
        /// </summary>
        /// <param name="item">The pending lookup.</param>
        /// <returns>True when it was deleted.</returns>
        public bool Delete(PendingIhiPcehrLookup item)
        {
            using (SqlCommand command = GetSqlCommand("hips.PendingIhiPcehrLookupDelete"))
            {
                return Delete(item, command);
            }
        }

        /// <summary>
        /// Inserts a pending lookup for the IHI clean-up to try again; it receives its key.
        /// </summary>
        /// <param name="item">The pending lookup.</param>
        /// <returns>True when it was inserted.</returns>
        public bool Insert(PendingIhiPcehrLookup item)
        {
            using (SqlCommand command = GetSqlCommand("hips.PendingIhiPcehrLookupInsert"))
            {
                return Insert(item, command);
            }
        }
    }
}
