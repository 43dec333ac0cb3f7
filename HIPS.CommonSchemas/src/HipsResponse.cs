using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The outcome of a HIPS operation: a status and, when it did not succeed, what went wrong.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HipsResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HipsResponse"/> class.
        /// </summary>
        /// <param name="status">The outcome.</param>
        /// <param name="hipsErrorMessage">The error message; null when there is none.</param>
        public HipsResponse(HipsResponseIndicator status, string hipsErrorMessage = null)
        {
            Status = status;
            HipsErrorMessage = hipsErrorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HipsResponse"/> class for an operation
        /// that failed with an exception: the status is <see cref="HipsResponseIndicator.Exception"/>,
        /// the message is the exception's, the response code its type name, the description the
        /// inner exception's message and the details its stack trace.
        /// </summary>
        /// <param name="exception">The exception that ended the operation.</param>
        public HipsResponse(Exception exception)
            : this(HipsResponseIndicator.Exception, exception.Message)
        {
            ResponseCode = exception.GetType().Name;
            ResponseCodeDescription = exception.InnerException == null ? null : exception.InnerException.Message;
            ResponseCodeDetails = exception.StackTrace;
        }

        /// <summary>
        /// Gets or sets the outcome.
        /// </summary>
        [DataMember]
        public HipsResponseIndicator Status { get; set; }

        /// <summary>
        /// Gets or sets the error message written by HIPS.
        /// </summary>
        [DataMember]
        public string HipsErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the code of the error, such as the exception type or a service's response
        /// code.
        /// </summary>
        [DataMember]
        public string ResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the description that goes with <see cref="ResponseCode"/>.
        /// </summary>
        [DataMember]
        public string ResponseCodeDescription { get; set; }

        /// <summary>
        /// Gets or sets further details of the error, such as a service's detail text or a stack
        /// trace.
        /// </summary>
        [DataMember]
        public string ResponseCodeDetails { get; set; }

        /// <summary>
        /// Returns the status followed by each of the message, response code, description and
        /// details that is set, separated by full stops; the text stored with queued operations.
        /// </summary>
        /// <returns>The response as text.</returns>
        public override string ToString()
        {
            var parts = new List<string> { Status.ToString() };
            foreach (string text in new[] { HipsErrorMessage, ResponseCode, ResponseCodeDescription, ResponseCodeDetails })
            {
                if (!string.IsNullOrEmpty(text))
                {
                    parts.Add(text);
                }
            }

            return string.Join(". ", parts);
        }
    }
}
