/*
 * Parses one result message and feeds it to two consumers: the message loader, which answers it
 * with an error acknowledgement, and the PDI loader, which rejects it by throwing. Both tests
 * build the same text with a fresh control id. It still parses into a pathology message type even
 * though the loader has no handler for it, and the bad time or the custom segment does not stop
 * the parse.
 */
using System;
using System.Collections.Generic;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.Schemas;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// A pathology result (ORU) message with a time that is not a valid time, a segment of the
    /// sender's own (ZXY) and two primary (minimum dataset) patient identifiers, read as the HL7
    /// listener and the report upload read it.
    /// </summary>
    public class Hl7ResultMessageTests
    {
        /// <summary>
        /// {0} fills both the control id in MSH and the filler order number in OBR. The MSH time
        /// has hour 24, outside the valid range, and both PID identifiers carry the MDS type code.
        /// </summary>
        private const string Result =
            "MSH|^~\\&|LAB|LGHPATH^1.2.36.1^ISO|HIPS|LGH|20240501244848||ORU^R01^ORU_R01|{0}|P|2.4\r" +
            "PID|1||P1^^^LGH^MDS~P2^^^LGH^MDS||Citizen^Mia^^^^^L||20160819|F\r" +
            "ZXY|1|custom^data\r" +
            "OBR|1|PL1|FL{0}|26604007^FBC^SCT|||20240501090000|||||||||DOC1^Jones^Mary||||||20240501100000||HM|F|||||||8003612000000184&Jones&Mary&&&&&&&AUSHIC\r";

        private static readonly UserDetails User = new UserDetails { Role = UserRole.AuthorisedEmployee };

        [Fact]
        public void MessageLoaderAcknowledgesAResultMessageWithAnErrorAndLogsNoTimeForABadTime()
        {
            string controlId = "ORU" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string text = string.Format(Result, controlId);
            HL7Message message = HL7Message.Parse(text);

            HL7MessageLog log;
            HL7Message acknowledgement = new MessageLoader().Process(message, text, User, out log);

            // Parsing picks the pathology message class from the ORU^R01 message type, and the
            // unknown ZXY segment survives the round trip back to text.
            Assert.IsType<HL7GenericPathMessage>(message);
            Assert.Contains("ZXY|1|custom^data", message.ToString());
            // The error text is written escaped: the component separator ^ as \S\.
            Assert.Contains("MSA|AE|" + controlId + "|Unhandled HL7MessageLog Type: ORU\\S\\R01", acknowledgement.ToString());
            // The invalid MSH time raises no exception here; the log simply records no message
            // time.
            Assert.Null(log.DateTimeOfMessage);
        }

        [Fact]
        public void ReportUploadRejectsAResultMessageWithTwoPrimaryIdentifiers()
        {
            // The cast relies on the parse yielding the pathology message class, as the other test
            // checks.
            var message = (HL7GenericPathMessage)HL7Message.Parse(string.Format(Result, "ORU" + Guid.NewGuid().ToString("N").Substring(0, 10)));
            CX secondaryId;
            Mrn mrn;
            int hospitalId;
            CdaHeaderMetadata metadata;
            OrderDetails order;
            List<ImagingExamResult> imagingResults;
            List<PathologyTestResult> pathologyResults;
            string relatedDocumentStatus;
            Episode episode;

            // Every out value is required by the method's signature, but the throw comes before
            // any of them is used, and its message names the duplicate primary identifiers.
            var ex = Assert.Throws<HL7MessageInfoException>(() => new PDILoader(User).Process(
                DocumentTypeCodes.PathologyReport, message, out secondaryId, out mrn, out hospitalId, out metadata, out order,
                out imagingResults, out pathologyResults, out relatedDocumentStatus, out episode));

            Assert.Equal(ResponseStrings.MultiplePrimaryIdentifiersFound, ex.Message);
        }
    }
}
