namespace HIPS.P2P.Common.Exception
{
    using System;

    /// <summary>
    /// Represents an exception that occurs while accessing the
    /// Individual Healthcare Identifier service.
    /// </summary>
    public class IhiServiceException : ExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the IhiServiceException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public IhiServiceException(string message)
            : base(message)
        {
        }
    }
}
