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
    /// Data access layer class for State
    /// </summary>
    public class StateDl : BaseDl
    {
        /// <summary>
        /// Get State values
        /// </summary>
        /// <param name="StateId">Unique identifier</param>
        /// <returns>The corresponding State</returns>
         public State Get(int StateId)
        {
            // When nothing is found or an error occurs, this is returned unpopulated instead of
            // null.
            State item = new State();

            try
            {
                using (var command = base.GetSqlCommand("hips.StateGet"))
                {
                    command.Parameters.Add(new SqlParameter("@StateId", StateId));
                    DataAccessBase.PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageStateGet, ex, this.User, LogMessage.ErrorMessageStateGet);
            }

            return item;
        }

        /// <summary>
        /// Get all State values
        /// </summary>
        /// <returns>A list of all State items</returns>
        public List<State> GetAll()
        {
            // A null date leaves out the @DateModified parameter, which returns all rows.
            return this.GetAll(null);
        }

        /// <summary>
        /// Get all State values that have been updated since a specified date
        /// </summary>
        /// <param name="lastUpdated">Date of oldest 'last updated' record to return</param>
        /// <returns>A list of State items</returns>
        public List<State> GetAll(DateTime? lastUpdated)
        {
            List<State> item = new List<State>();

            try
            {
                using (var command = base.GetSqlCommand("hips.StateGet"))
                {
                    if (lastUpdated.HasValue)
                    {
                        command.Parameters.Add(new SqlParameter("@DateModified", lastUpdated));
                    }

                    item = DataAccessBase.GetPopulatedBusinessList<State>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the list empty, so callers cannot tell an error from no data.
                EventLogger.WriteLog(ConstantsResource.ErrorMessageStateGet, ex, this.User, LogMessage.InfoMessageStateGetAll);
            }

            return item;
        }
    }
}
