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
    /// Handles the database interaction for the operations queued for the PCEHR.
    /// </summary>
    public class PcehrMessageQueueDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrMessageQueueDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public PcehrMessageQueueDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets a queue item.
        /// </summary>
        /// <param name="pcehrMessageQueueId">The queue item.</param>
        /// <param name="item">The queue item; an empty one when it was not found.</param>
        /// <returns>True when the queue item was found.</returns>
        public bool Get(int pcehrMessageQueueId, out PcehrMessageQueue item)
        {
            item = new PcehrMessageQueue();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueGet"))
                {
                    AddIntParameter("@PcehrMessageQueueId", pcehrMessageQueueId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                    return found;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePcehrMessageQueueGet, ex, User, LogMessage.ErrorMessagePcehrMessageQueueGet);
                return false;
            }
        }

        /// <summary>
        /// Counts the pending queue items of a document set that were queued before a given item.
        /// </summary>
        /// <param name="sourceSystemSetId">The document set.</param>
        /// <param name="dateCreated">When the given item was queued.</param>
        /// <param name="pcehrMessageQueueId">The given item, which is not counted.</param>
        /// <returns>The number of earlier pending items.</returns>
        public int CountEarlierPendingMessages(string sourceSystemSetId, DateTime dateCreated, int? pcehrMessageQueueId)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueCountPending"))
                {
                    AddStringParameter("@SourceSystemSetId", sourceSystemSetId, command);
                    command.Parameters.Add(new SqlParameter("@DateCreated", System.Data.SqlDbType.DateTime2) { Value = dateCreated });
                    AddIntParameter("@PcehrMessageQueueId", pcehrMessageQueueId, command);
                    int count = Convert.ToInt32(command.ExecuteScalar());
                    command.Connection.Close();
                    return count;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePcehrMessageQueueCountPending, ex, User, LogMessage.ErrorMessagePcehrMessageQueueCountPending);
                throw;
            }
        }

        /// <summary>
        /// Gets the queue items of an episode, in the order they were queued.
        /// </summary>
        /// <param name="episodeId">The episode.</param>
        /// <returns>The queue items; an empty list when there are none or the read failed.</returns>
        public List<PcehrMessageQueue> GetAll(int episodeId)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueGetAll"))
                {
                    AddIntParameter("@EpisodeId", episodeId, command);
                    List<PcehrMessageQueue> items = GetPopulatedBusinessList<PcehrMessageQueue>(command.ExecuteReader());
                    command.Connection.Close();
                    return items;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePcehrMessageQueueGetAll, ex, User, LogMessage.Error);
                return new List<PcehrMessageQueue>();
            }
        }

        /// <summary>
        /// Gets the queue items queued in a period, in the order they were queued.
        /// </summary>
        /// <param name="dateTimeFrom">The start of the period.</param>
        /// <param name="dateTimeTo">The end of the period.</param>
        /// <returns>The queue items; an empty list when there are none or the read failed.</returns>
        public List<PcehrMessageQueue> GetAll(DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueGetAll"))
                {
                    command.Parameters.Add(new SqlParameter("@DateTimeFrom", System.Data.SqlDbType.DateTime2) { Value = dateTimeFrom });
                    command.Parameters.Add(new SqlParameter("@DateTimeTo", System.Data.SqlDbType.DateTime2) { Value = dateTimeTo });
                    List<PcehrMessageQueue> items = GetPopulatedBusinessList<PcehrMessageQueue>(command.ExecuteReader());
                    command.Connection.Close();
                    return items;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePcehrMessageQueueDatesGet, ex, User, LogMessage.Error);
                return new List<PcehrMessageQueue>();
            }
        }

        /// <summary>
        /// Saves a queue item: inserts a new one (no id yet) or updates a stored one.
        /// </summary>
        /// <param name="item">The queue item; receives its id and stamps.</param>
        /// <param name="transaction">The transaction to save in; null for none.</param>
        /// <returns>True when the item was saved.</returns>
        public bool Save(PcehrMessageQueue item, SqlTransaction transaction = null)
        {
            if (item.PcehrMessageQueueId.HasValue)
            {
                using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueUpdate", transaction))
                {
                    return Update(item, command);
                }
            }

            using (SqlCommand command = GetSqlCommand("hips.PcehrMessageQueueInsert", transaction))
            {
                return Insert(item, command);
            }
        }
    }
}
