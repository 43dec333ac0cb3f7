using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when an IHI lookup for a message's patient fails for a reason that is reported as
    /// information, such as details the HI Service does not accept; the message is not processed.
    /// </summary>
    public class IhiInfoException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IhiInfoException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public IhiInfoException(string message)
            : base(message)
        {
        }
    }
}
