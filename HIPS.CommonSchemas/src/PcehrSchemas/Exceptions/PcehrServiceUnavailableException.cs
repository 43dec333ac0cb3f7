using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas.Exceptions
{
    /// <summary>
    /// Thrown when the PCEHR system cannot be reached or is temporarily unable to answer, so that
    /// the operation may be tried again later.
    /// </summary>
    [Serializable]
    public class PcehrServiceUnavailableException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrServiceUnavailableException"/> class.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        public PcehrServiceUnavailableException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrServiceUnavailableException"/> class
        /// with the response that tells the outcome.
        /// </summary>
        /// <param name="detail">The response that tells the outcome.</param>
        public PcehrServiceUnavailableException(HipsResponse detail)
            : base(detail == null ? null : detail.HipsErrorMessage)
        {
            Detail = detail;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PcehrServiceUnavailableException"/> class
        /// from serialised data.
        /// </summary>
        /// <param name="info">The serialised data.</param>
        /// <param name="context">The source of the data.</param>
        protected PcehrServiceUnavailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Detail = (HipsResponse)info.GetValue("Detail", typeof(HipsResponse));
        }

        /// <summary>
        /// Gets the response that tells the outcome; null when the exception carries only a
        /// message.
        /// </summary>
        public HipsResponse Detail { get; private set; }

        /// <summary>
        /// Adds the response to the serialised data of the exception.
        /// </summary>
        /// <param name="info">The serialised data.</param>
        /// <param name="context">The destination of the data.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Detail", Detail);
        }
    }
}
