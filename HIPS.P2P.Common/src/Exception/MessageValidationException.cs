namespace HIPS.P2P.Common.Exception
{
    using System;

    /// <summary>
    /// Represents an exception that occurs during message validation.
    /// </summary>
    /// <remarks>
    /// Message validation is performed on outbound messages before delivery,
    /// and on discovery of inbound messages to check for invalid content.
    /// </remarks>
    public class MessageValidationException : ExceptionBase
    {
        /// <summary>
        /// Shared message texts, so callers throwing and tests matching these failures use the same
        /// wording.
        /// </summary>
        public const string DeliveryInProgress = "Delivery still in progress.";

        public const string InvalidMessageDirection = "The message direction is invalid.";

        public const string InvalidMessageStatus = "The message status is invalid.";

        public const string InvalidUri = "The invocation identifier is not a valid URI string.";

        public const string TransportResponseException = "Inbound message has more than one transport response.";

        public const string InvalidPackagingFormat = "The Payload Scheme associated with the Sealed Message uses a non-CDA Payload Packaging format.";

        /// <summary>
        /// Initialises a new instance of the MessageValidationException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public MessageValidationException(string message)
            : base(message, new Exception(message))
        {
        }
    }
}
