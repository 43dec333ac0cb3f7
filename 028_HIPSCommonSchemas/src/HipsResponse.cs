using System;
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
    }
}
