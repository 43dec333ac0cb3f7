namespace HIPS.P2P.Common.Exception
{
    using System;

    /// <summary>
    /// Represents an exception that occurs in service proxies when a service
    /// does not support criteria passed by the client code.
    /// </summary>
    public class UnsupportedCriteriaException : ExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the UnsupportedCriteriaException class.
        /// </summary>
        public UnsupportedCriteriaException()
            : base("The requested activity does not support the current criteria.")
        {
        }

        /// <summary>
        /// Initialises a new instance of the UnsupportedCriteriaException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public UnsupportedCriteriaException(string message)
            : base(message)
        {
        }
    }
}
