using System;
using System.Globalization;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Message;
using HIPS.HL7.Common.Segment;

namespace HIPS.HL7.Common
{
    /// <summary>
    /// Builds the acknowledgement (ACK) that answers a received message.
    /// </summary>
    public static class HL7AcknowledgementFactory
    {
        private const string AcknowledgementMessageCode = "ACK";
        private const string ApplicationAccept = "AA";
        private const string ApplicationError = "AE";
        private const string TimestampFormat = "yyyyMMddHHmmss";

        // MSH fields the acknowledgement fills in.
        private const int SendingApplicationField = 3;
        private const int SendingFacilityField = 4;
        private const int ReceivingApplicationField = 5;
        private const int ReceivingFacilityField = 6;
        private const int DateTimeOfMessageField = 7;
        private const int MessageTypeField = 9;
        private const int ProcessingIdField = 11;
        private const int VersionIdField = 12;

        // The code of the error stands in ERR-1 (error code and location), component 4.
        private const int ErrorCodeComponent = 4;

        /// <summary>
        /// Builds the acknowledgement of a message: a header from the given application and
        /// facility back to the sender, with the sender's processing ID and version and a new
        /// control ID; an MSA segment accepting the message (AA), or, when an error is given,
        /// reporting it (AE) with the error text; and then an ERR segment with the error code.
        /// The acknowledgement uses the delimiters of the received message.
        /// </summary>
        /// <param name="received">The message to acknowledge.</param>
        /// <param name="facility">The facility that acknowledges (MSH-4).</param>
        /// <param name="application">The application that acknowledges (MSH-3).</param>
        /// <param name="error">The error that stopped the message, or null when it was accepted.</param>
        /// <returns>The acknowledgement.</returns>
        public static HL7Message Acknowledge(HL7Message received, string facility, string application, CE error)
        {
            var receivedHeader = received.MessageHeader;
            var acknowledgement = new HL7Message { Encoding = received.Encoding };

            var header = (MSH)HL7Segment.Create("MSH", acknowledgement.Encoding);
            header.SetString(SendingApplicationField, application);
            header.SetString(SendingFacilityField, facility);
            header.CopyField(ReceivingApplicationField, receivedHeader.Field(SendingApplicationField, false));
            header.CopyField(ReceivingFacilityField, receivedHeader.Field(SendingFacilityField, false));
            header.SetString(DateTimeOfMessageField, DateTime.Now.ToString(TimestampFormat, CultureInfo.InvariantCulture));
            header.SetString(MessageTypeField, AcknowledgementMessageCode);
            var receivedType = receivedHeader.MessageType;
            if (receivedType != null && receivedType.triggerevent != null)
            {
                header.MessageType.triggerevent = receivedType.triggerevent;
            }

            if (receivedType != null && receivedType.messagestructure != null)
            {
                header.MessageType.SetText(3, AcknowledgementMessageCode);
            }

            header.MessageControlID = Guid.NewGuid().ToString("N").Substring(0, 20).ToUpperInvariant();
            header.CopyField(ProcessingIdField, receivedHeader.Field(ProcessingIdField, false));
            header.CopyField(VersionIdField, receivedHeader.Field(VersionIdField, false));
            acknowledgement.Segments.Add(header);

            var messageAcknowledgement = HL7Segment.Create("MSA", acknowledgement.Encoding);
            messageAcknowledgement.SetString(1, error == null ? ApplicationAccept : ApplicationError);
            messageAcknowledgement.SetString(2, receivedHeader.MessageControlID);
            if (error != null && error.text != null)
            {
                messageAcknowledgement.SetString(3, error.text);
            }

            acknowledgement.Segments.Add(messageAcknowledgement);

            if (error != null)
            {
                var errorSegment = HL7Segment.Create("ERR", acknowledgement.Encoding);
                var code = HL7DataStructure.Bind<CE>(errorSegment.Field(1, true).Child(1, true).Child(ErrorCodeComponent, true));
                CopyCode(error, code);
                acknowledgement.Segments.Add(errorSegment);
            }

            return acknowledgement;
        }

        private static void CopyCode(CE source, CE target)
        {
            if (source.identifier != null)
            {
                target.identifier = source.identifier;
            }

            if (source.text != null)
            {
                target.text = source.text;
            }

            if (source.nameofcodingsystem != null)
            {
                target.nameofcodingsystem = source.nameofcodingsystem;
            }
        }
    }
}
