namespace HIPS.PcehrDataStore.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using HIPS.Common.DataStore.DataAccess;
    using HIPS.Common.PcehrDataStore.DataAccess;
    using HIPS.PcehrDataStore.Schemas;
    using HIPS.PcehrDataStore.Schemas.Enumerators;

    /// <summary>
    /// Data access layer class for Sex
    /// </summary>
    public class SexDl : BaseDl
    {
        /// <summary>
        /// Get Sex values
        /// </summary>
        /// <param name="SexId">Unique identifier</param>
        /// <returns>The corresponding Sex</returns>
         public Sex Get(int SexId)
        {
            // When nothing is found or an error occurs, this is returned unpopulated instead of
            // null.
            Sex item = new Sex();

            try
            {
                using (var command = base.GetSqlCommand("hips.SexGet"))
                {
                    command.Parameters.Add(new SqlParameter("@SexId", SexId));
                    DataAccessBase.PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageSexGet, ex, this.User, LogMessage.ErrorMessageSexGet);
            }

            return item;
        }

        /// <summary>
        /// Get all Sex values
        /// </summary>
        /// <returns>A list of all Sex items</returns>
        public List<Sex> GetAll()
        {
            // A null date leaves out the @DateModified parameter, which returns all rows.
            return this.GetAll(null);
        }

        /// <summary>
        /// Get all Sex values that have been updated since a specified date
        /// </summary>
        /// <param name="lastUpdated">Date of oldest 'last updated' record to return</param>
        /// <returns>A list of Sex items</returns>
        public List<Sex> GetAll(DateTime? lastUpdated)
        {
            List<Sex> item = new List<Sex>();

            try
            {
                using (var command = base.GetSqlCommand("hips.SexGet"))
                {
                    if (lastUpdated.HasValue)
                    {
                        command.Parameters.Add(new SqlParameter("@DateModified", lastUpdated));
                    }

                    item = DataAccessBase.GetPopulatedBusinessList<Sex>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the list empty, so callers cannot tell an error from no data.
                EventLogger.WriteLog(ConstantsResource.ErrorMessageSexGet, ex, this.User, LogMessage.InfoMessageSexGetAll);
            }

            return item;
        }
    }
}
