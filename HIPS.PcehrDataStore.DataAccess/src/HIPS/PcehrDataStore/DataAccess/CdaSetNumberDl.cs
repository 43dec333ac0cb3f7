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
    /// Handles the database interaction for the CDA document sets made from result messages and the
    /// order numbers (placer and filler) that belong to each set.
    /// </summary>
    public class CdaSetNumberDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CdaSetNumberDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public CdaSetNumberDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the document set of a document type in an episode.
        /// </summary>
        /// <param name="episodeId">The episode.</param>
        /// <param name="documentTypeId">The document type.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>The document set; null when there is none or the read failed.</returns>
        public CdaSetNumber Get(int episodeId, int documentTypeId, SqlTransaction transaction = null)
        {
            CdaSetNumber item = new CdaSetNumber();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.CdaSetNumberGet", transaction))
                {
                    AddIntParameter("@EpisodeId", episodeId, command);
                    AddIntParameter("@DocumentTypeId", documentTypeId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), item);
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }

                    return found ? item : null;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageCdaSetNumberGetByEpisodeAndDocumentType, ex, User, LogMessage.ErrorMessageCdaSetNumberGetByEpisodeAndDocumentType);
                return null;
            }
        }

        /// <summary>
        /// Inserts a document set; it receives its key.
        /// </summary>
        /// <param name="item">The document set.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the document set was inserted.</returns>
        public bool Insert(CdaSetNumber item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.CdaSetNumberInsert", transaction))
            {
                return Insert(item, command);
            }
        }

        /// <summary>
        /// Records that an order (its placer and filler order numbers) belongs to a document set; an
        /// order already recorded for the set is left as it is.
        /// </summary>
        /// <param name="cdaSetNumberId">The document set.</param>
        /// <param name="placerOrderNumber">The placer order number (OBR-2).</param>
        /// <param name="fillerOrderNumber">The filler order number (OBR-3).</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the order is recorded.</returns>
        public bool InsertFillerOrderNumber(int cdaSetNumberId, string placerOrderNumber, string fillerOrderNumber, SqlTransaction transaction = null)
        {
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.FillerOrderNumberInsert", transaction))
                {
                    AddIntParameter("@CdaSetNumberId", cdaSetNumberId, command);
                    AddStringParameter("@PlacerOrderNumber", placerOrderNumber, command);
                    AddStringParameter("@FillerOrderNumber", fillerOrderNumber, command);
                    command.ExecuteNonQuery();
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format("hips.FillerOrderNumberInsert failed: {0}", ex.Message), ex, User, LogMessage.Error);
                return false;
            }
        }
    }
}
