using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters
{
    /// <summary>
    /// Reads the operations queued for the PCEHR, the latest first, with the operation and status by name.
    /// </summary>
    public class PcehrMessageQueueTableAdapter : TableAdapter<PcehrDataStoreDataSet.PcehrMessageQueueDataTable>
    {
        /// <summary>
        /// Makes the adapter on the PCEHR data store of the settings.
        /// </summary>
        public PcehrMessageQueueTableAdapter()
            : base(Settings.Default.PcehrDataStoreConnectionString,
                   "SELECT q.PcehrMessageQueueId, q.EpisodeId, q.SourceSystemSetId, q.SourceSystemDocumentId, o.Description AS QueueOperation, " +
                   "s.Description AS QueueStatus, q.Details, q.Request, q.Response, q.DateCreated, q.DateModified " +
                   "FROM hips.PcehrMessageQueue q JOIN hips.QueueOperation o ON o.QueueOperationId = q.QueueOperationId " +
                   "JOIN hips.QueueStatus s ON s.QueueStatusId = q.QueueStatusId ORDER BY q.PcehrMessageQueueId DESC",
                   "SELECT q.PcehrMessageQueueId, q.EpisodeId, q.SourceSystemSetId, q.SourceSystemDocumentId, o.Description AS QueueOperation, " +
                   "s.Description AS QueueStatus, q.Details, q.Request, q.Response, q.DateCreated, q.DateModified " +
                   "FROM hips.PcehrMessageQueue q JOIN hips.QueueOperation o ON o.QueueOperationId = q.QueueOperationId " +
                   "JOIN hips.QueueStatus s ON s.QueueStatusId = q.QueueStatusId " +
                   "WHERE q.EpisodeId = @EpisodeId ORDER BY q.PcehrMessageQueueId DESC")
        {
        }

        /// <summary>
        /// Fills the table with the operations queued for one episode.
        /// </summary>
        /// <param name="table">The table to fill.</param>
        /// <param name="episodeId">The episode.</param>
        /// <returns>The number of rows read.</returns>
        public int FillByEpisodeId(PcehrDataStoreDataSet.PcehrMessageQueueDataTable table, int episodeId)
        {
            var command = CommandCollection[1];
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@EpisodeId", episodeId);
            return Fill(table, command);
        }
    }
}
