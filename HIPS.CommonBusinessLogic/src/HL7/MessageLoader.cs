#region

using System;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.HL7.Common;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

#endregion

namespace HIPS.CommonBusinessLogic.HL7
{
    /// <summary>
    /// Logs and processes one incoming message and always returns an acknowledgement. Exceptions
    /// are turned into acknowledgements rather than rethrown.
    /// </summary>
    public class MessageLoader
    {
        private const string Application = "HIPS";
        private const string Facility = "PELTENO";
        private const string WrongMessageTypeError = "Unhandled HL7MessageLog Type: {0}";

        public HL7Message Process(HL7Message receivedMessage, string fullMessage, UserDetails user, out HL7MessageLog testMessageLog)
        {
            HL7Message acknowledgementMessage;

            // Built before the try block, so a malformed header here throws to the caller with no
            // acknowledgement.
            var hl7MessageLog = PopulateHL7MessageLog(receivedMessage, fullMessage, user);
            // Gives the caller the same log instance that processing updates.
            testMessageLog = hl7MessageLog;
            try
            {
                if (receivedMessage is HL7GenericPasMessage)
                {
                    PasLoader pasLoader = new PasLoader(user);
                    pasLoader.Process((receivedMessage as HL7GenericPasMessage), hl7MessageLog);
                }
                else
                {
                    throw new HL7MessageErrorException(string.Format(WrongMessageTypeError, receivedMessage.TypeName));
                }

                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application, null);
            }
            catch (IhiInfoException exception)
            {
                //
                // IHI failures are considered informational as sometimes it is impossible for us to get a valid IHI from
                // the HI Service. OctoPAS will then resend the message at a later date and if, by then, we are then able to
                // contact the HI Service and retrieve an IHI then the message can be successfully processed.
                //
                EventLogger.WriteLog(string.Format(ConstantsResource.InfoMessageIhiLookupFail, hl7MessageLog.MessageControlId,
                    hl7MessageLog.SendingApplication, hl7MessageLog.SendingFacility), exception, user,
                    LogMessage.HL7MessageMessageIhiLookupFailInfo);

                // IHI, informational and processing errors are all logged. The IHI and
                // informational cases are acknowledged with no error; only processing and
                // unhandled errors carry their message back in the acknowledgement.
                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application, null);
            }
            catch (IhiErrorException exception)
            {
                //
                // IHI failures are considered information as sometimes it is impossible for us to get a valid IHI from
                // the HI Service. OctoPAS will then resend the message at a later date and if, by then, we are then able to
                // contact the HI Service and retrieve an IHI then the message can be successfully processed.
                //
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageIhiLookupFail, hl7MessageLog.MessageControlId,
                    hl7MessageLog.SendingApplication, hl7MessageLog.SendingFacility), exception, user,
                    LogMessage.HL7MessageMessageIhiLookupFailError);

                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application, null);
            }
            catch (HL7MessageInfoException exception)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.InfoMessageNotProcessed, hl7MessageLog.MessageControlId,
                    hl7MessageLog.SendingApplication, hl7MessageLog.SendingFacility),
                    exception, user, LogMessage.HL7MessageNotProcessedMessageInfo);

                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application, null);
            }
            catch (HL7MessageErrorException exception)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageHipsFailed, hl7MessageLog.MessageControlId,
                    hl7MessageLog.SendingApplication, hl7MessageLog.SendingFacility),
                    exception, user, LogMessage.HL7MessageCreationFailedMessageError);

                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application,
                    new CE { text = exception.Message });
            }
            catch (Exception exception)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageHipsFailed, hl7MessageLog.MessageControlId,
                    hl7MessageLog.SendingApplication, hl7MessageLog.SendingFacility), exception, user,
                    LogMessage.UnhandledExceptionMessageError);

                acknowledgementMessage = HL7AcknowledgementFactory.Acknowledge(receivedMessage, Facility, Application,
                    new CE { text = exception.Message });
            }

            return acknowledgementMessage;
        }

        /// <summary>
        /// Reuses any stored log for the same application, facility, control ID and time, then
        /// resets it to processed with no retry and no failure reason.
        /// </summary>
        internal static HL7MessageLog PopulateHL7MessageLog(HL7Message message, string fullMessage,
            UserDetails user)
        {
            var messageControlId = message.MessageHeader.MessageControlID;
            var sendingApplication = message.MessageHeader.SendingApplication.namespaceID;
            var sendingFacility = message.MessageHeader.SendingFacility.namespaceID;
            DateTime? hl7MessageLogCreationDate;
            try
            {
                // A timestamp that cannot be parsed is stored as null rather than failing the
                // message.
                hl7MessageLogCreationDate = message.MessageHeader.DateTimeOfMessage.TimestampValue;
            }
            catch (HL7MessageErrorException)
            {
                // In case we get a bad HL7MessageLog time (e.g. 24:48:48), then everything should not fail.
                hl7MessageLogCreationDate = null;
            }

            HL7MessageLogDl dataAccess = new HL7MessageLogDl(user);
            HL7MessageLog hl7MessageLog;
            dataAccess.Get(sendingApplication, sendingFacility, messageControlId, hl7MessageLogCreationDate,
                out hl7MessageLog);

            hl7MessageLog.FullMessage = fullMessage;
            hl7MessageLog.SendingApplication = sendingApplication;
            hl7MessageLog.SendingFacility = sendingFacility;
            hl7MessageLog.MessageControlId = messageControlId;
            hl7MessageLog.ShouldRetry = false;
            hl7MessageLog.DateTimeOfMessage = hl7MessageLogCreationDate;
            hl7MessageLog.QueueStatusId = (byte)QueueStatus.Processing;
            hl7MessageLog.FailureReason = null;

            return hl7MessageLog;
        }
    }
}
