using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised to end an operation with a HIPS response that did not succeed; the response travels
    /// with the exception.
    /// </summary>
    public class HipsResponseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HipsResponseException"/> class.
        /// </summary>
        /// <param name="detail">The response that ended the operation.</param>
        public HipsResponseException(HipsResponse detail)
            : base(detail.HipsErrorMessage ?? detail.Status.ToString())
        {
            Detail = detail;
        }

        /// <summary>
        /// Gets the response that ended the operation.
        /// </summary>
        public HipsResponse Detail { get; private set; }
    }
}
