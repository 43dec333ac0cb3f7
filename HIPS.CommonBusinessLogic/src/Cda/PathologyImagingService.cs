using System.IO;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonSchemas;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonBusinessLogic.Cda
{
    /// <summary>
    /// Takes in the pathology and diagnostic imaging reports that come as HL7 messages (with the
    /// report itself as a PDF): logs each message and queues it, for the queue to make the CDA
    /// document of the report and upload it to the PCEHR.
    /// </summary>
    public class PathologyImagingService : BusinessServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PathologyImagingService"/> class.
        /// </summary>
        /// <param name="user">The user the reports are queued for.</param>
        public PathologyImagingService(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Queues a pathology report.
        /// </summary>
        /// <param name="hl7Message">The HL7 message of the report.</param>
        /// <param name="report">The report (a PDF); null when it is to be read from the location.</param>
        /// <param name="reportLocation">The file the report is in, when it is not given.</param>
        /// <returns>Success when the report is on the queue.</returns>
        public HipsResponse QueuePathology(string hl7Message, byte[] report, string reportLocation)
        {
            return Queue(hl7Message, report, reportLocation, DocumentTypeCodes.PathologyReport);
        }

        /// <summary>
        /// Queues a diagnostic imaging report.
        /// </summary>
        /// <param name="hl7Message">The HL7 message of the report.</param>
        /// <param name="report">The report (a PDF); null when it is to be read from the location.</param>
        /// <param name="reportLocation">The file the report is in, when it is not given.</param>
        /// <returns>Success when the report is on the queue.</returns>
        public HipsResponse QueueImaging(string hl7Message, byte[] report, string reportLocation)
        {
            return Queue(hl7Message, report, reportLocation, DocumentTypeCodes.DiagnosticImagingReport);
        }

        /// <summary>
        /// Logs the message as pending (it stays pending until the upload of its report is
        /// acknowledged, so that later reports of the patient wait for it) and queues the report.
        /// </summary>
        private HipsResponse Queue(string hl7Message, byte[] report, string reportLocation, string documentTypeCode)
        {
            HL7Message message = HL7Message.Parse(hl7Message);
            HL7MessageLog messageLog = MessageLoader.PopulateHL7MessageLog(message, hl7Message, User);
            messageLog.QueueStatusId = (int)QueueStatus.Pending;
            HL7MessageLogDl messageLogDl = new HL7MessageLogDl(User);
            bool saved = messageLog.HL7MessageLogId.HasValue ? messageLogDl.Update(messageLog) : messageLogDl.Insert(messageLog);
            if (!saved)
            {
                return new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
            }

            byte[] pdf = report ?? (string.IsNullOrEmpty(reportLocation) ? null : File.ReadAllBytes(reportLocation));
            return new HL7ReportUploadBeforeQueue(User, hl7Message, pdf, messageLog.HL7MessageLogId.Value, documentTypeCode).SendHl7ReportRequest();
        }
    }
}
