using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when the HI Service reports an error; carries the response code it gave.
    /// </summary>
    public class HiServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HiServiceException"/> class.
        /// </summary>
        /// <param name="response">The response that holds the error the HI Service reported.</param>
        public HiServiceException(HipsResponse response)
            : base(response.HipsErrorMessage ?? response.Status.ToString())
        {
            ResponseCode = response.ResponseCode;
        }

        /// <summary>
        /// Gets the response code the HI Service gave; null when it gave none.
        /// </summary>
        public string ResponseCode { get; private set; }
    }
}
