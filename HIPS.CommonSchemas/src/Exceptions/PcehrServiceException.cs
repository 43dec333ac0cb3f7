using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when the PCEHR system reports an error; carries the response code it gave.
    /// </summary>
    public class PcehrServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrServiceException"/> class.
        /// </summary>
        /// <param name="response">The response that holds the error the PCEHR system reported.</param>
        public PcehrServiceException(HipsResponse response)
            : base(response.HipsErrorMessage ?? response.Status.ToString())
        {
            ResponseCode = response.ResponseCode;
        }

        /// <summary>
        /// Gets the response code the PCEHR system gave; null when it gave none.
        /// </summary>
        public string ResponseCode { get; private set; }
    }
}
