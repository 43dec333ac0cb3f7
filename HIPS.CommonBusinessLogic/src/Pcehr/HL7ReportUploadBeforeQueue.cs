/*
 * Builds a queued HL7 report operation from an incoming message, report bytes and message log id,
 * and hands it to the queue. SendHl7ReportRequest creates the pending queue row in Processing
 * state, serializes the whole operation into that row with DataContractSerializer, saves it
 * through DocumentQueueTransactionHandler and returns that handler's response.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrQueueLogic;
using HIPS.PcehrSchemas;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    public class HL7ReportUploadBeforeQueue
    {
        private QueuedHL7ReportOperation queuedHl7ReportOperation;

        public HL7ReportUploadBeforeQueue(UserDetails user, string hl7Message, byte[] pdfReport,int hl7MessageLogId, string documentTypeCode)
        {
            queuedHl7ReportOperation = new QueuedHL7ReportOperation(user);
            queuedHl7ReportOperation.HL7Message = hl7Message;
            queuedHl7ReportOperation.Report = pdfReport;
            queuedHl7ReportOperation.HL7MessageLogId = hl7MessageLogId;
            // The document type code given by the caller is kept in DocumentFormatCode.
            queuedHl7ReportOperation.DocumentFormatCode = documentTypeCode;

        }
        public HipsResponse SendHl7ReportRequest()
        {
            queuedHl7ReportOperation.PendingItem = new PcehrMessageQueue();
            queuedHl7ReportOperation.PendingItem.QueueOperationId = (int)QueueOperation.HL7ReportUpload;
            // Processing is required here, because HL7ReportUpload only uploads items still in
            // that state.
            queuedHl7ReportOperation.PendingItem.QueueStatusId = (int)QueueStatus.Processing;
            // EpisodeId -1 and the empty source ids act as placeholders; the upload step may later
            // replace EpisodeId with the loaded episode.
            queuedHl7ReportOperation.PendingItem.EpisodeId = -1;
            queuedHl7ReportOperation.PendingItem.SourceSystemSetId = string.Empty;
            queuedHl7ReportOperation.PendingItem.SourceSystemDocumentId = string.Empty;

            using (var ms = new MemoryStream())
            {

                // Serialization happens before SerialisedObject is assigned, so any copy of the
                // pending item inside the stored bytes has that field unset.
                var serializer = new DataContractSerializer(typeof(QueuedHL7ReportOperation));
                serializer.WriteObject(ms, queuedHl7ReportOperation);
                queuedHl7ReportOperation.PendingItem.SerialisedObject = ms.ToArray();
            }

            return new DocumentQueueTransactionHandler(queuedHl7ReportOperation.User).SaveHl7ReportOperationAndPlaceOnQueue(queuedHl7ReportOperation);
        }
    }
}
