// Stand-in for the Torvirix vendor library (HI service): the exception an HI-service client throws
// when the service cannot answer. The HI-service stand-in throws it when its registry data cannot
// be read.
using System;
using System.Runtime.Serialization;

namespace Torvirix.VendorLibrary.HI.Exceptions
{
    /// <summary>
    /// Thrown by an HI-service client when the HI service cannot answer the request.
    /// </summary>
    [Serializable]
    public class HiServiceUnavailableException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HiServiceUnavailableException"/> class.
        /// </summary>
        /// <param name="message">Why the service cannot answer.</param>
        public HiServiceUnavailableException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HiServiceUnavailableException"/> class
        /// from serialised data.
        /// </summary>
        /// <param name="info">The serialised data.</param>
        /// <param name="context">The source of the data.</param>
        protected HiServiceUnavailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
