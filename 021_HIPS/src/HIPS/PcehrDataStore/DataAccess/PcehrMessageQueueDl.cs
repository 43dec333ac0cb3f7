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
    }
}
